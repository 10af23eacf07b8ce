// Stands in for the scene transition plug-in: the scene loads at the end of the frame; the fade is not drawn.
using UnityEngine;

public class TransitionManager
{
	public static TransitionManager Instance { get; } = new TransitionManager();

	public float SplashScreenFadingTime;

	public void LoadScene(string sceneName, bool transition)
	{
		Application.LoadLevel(sceneName);
	}
}
