/*
 * Polls input each frame and broadcasts a message for a new touch or a left mouse press.
 */
using UnityEngine;

public class TouchListener : MonoBehaviour {

	public const string SCREEN_TOUCHED = "touchListener screen touched";
	public const string SCREEN_PRESSED_MOUSE = "touchListener screen pressed mouse";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		for (int i = 0; i < Input.touchCount; ++i) 
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began) 
			{
				Messenger.Broadcast<Touch>(SCREEN_TOUCHED, Input.GetTouch(i));
				// Returning after the first new touch means at most one touch message per frame
				// and no mouse message in that frame.
				return;
			}
		}
		
		if(Input.GetMouseButtonDown(0)) 
		{
			Messenger.Broadcast<Vector3>(SCREEN_PRESSED_MOUSE, Input.mousePosition);
		}
	}
}
