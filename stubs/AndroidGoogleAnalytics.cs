// Stands in for the analytics plug-in; the service is not rebuilt: each event is logged.
using UnityEngine;

public class AndroidGoogleAnalytics : MonoBehaviour
{
	public void SendEvent(string category, string action, string label)
	{
		Debug.Log("Analytics event: " + category + ", " + action + ", " + label);
	}

	public void SendEvent(string category, string action, string label, long value)
	{
		Debug.Log("Analytics event: " + category + ", " + action + ", " + label + ", " + value);
	}
}
