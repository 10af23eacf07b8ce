using UnityEngine;

public class WinRocket : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Animator anim = GetComponent<Animator>();
		bool win = false;

		// Reads "hasWon", a different key from WinEffects, and stays false when it is absent.
		if( PlayerPrefs.HasKey("hasWon") && PlayerPrefs.GetString("hasWon") == "true")
		{
			win = true;
		}
		anim.SetBool("IsWin", win);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
