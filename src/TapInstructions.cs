/*
 * Plays the instruction animation's dismissal on the first screen touch or mouse press, then stops
 * listening for both.
 */
using UnityEngine;

public class TapInstructions : MonoBehaviour {

	Animator instructAnim;

	// Use this for initialization
	void Start () {
		instructAnim = GetComponent<Animator>();
		Messenger.AddListener<Touch>(TouchListener.SCREEN_TOUCHED, OnScreenTouch);
		Messenger.AddListener<Vector3>(TouchListener.SCREEN_PRESSED_MOUSE, OnScreenPressMouse);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnFirstTap()
	{
		// Both listeners are removed, so only the first tap of either kind sets the bool.
		Messenger.RemoveListener<Touch>(TouchListener.SCREEN_TOUCHED, OnScreenTouch);
		Messenger.RemoveListener<Vector3>(TouchListener.SCREEN_PRESSED_MOUSE, OnScreenPressMouse);
		instructAnim.SetBool("tapped", true);
	}

	private void OnScreenTouch (Touch touch)
	{
		OnFirstTap();
		
	}
	
	private void OnScreenPressMouse (Vector3 mousePos)
	{
		OnFirstTap();
	}
}
