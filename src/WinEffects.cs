using UnityEngine;

public class WinEffects : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Animator anim = GetComponent<Animator>();

		// Fires only when "win" holds the string "true". A missing key does nothing.
		if( PlayerPrefs.HasKey("win") && PlayerPrefs.GetString("win") == "true")
		{
			anim.SetTrigger("win");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
