/*
 * Fires the "flash" trigger on the Animator its object must carry.
 */
using UnityEngine;

public class Flasher : MonoBehaviour
{
	public void Flash()
	{
		GetComponent<Animator>().SetTrigger("flash");
	}
}
