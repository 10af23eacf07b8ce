/*
 * Runs the walker scene without a display, pressing the mouse at the given seconds and printing
 * each walk event and score change with its time. The loop ends on the restart scene or after 60 s
 * of game time. Afterwards it builds the restart screen's win objects and prints what they and the
 * saved preferences show.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays one run with a press at each time given in seconds, then shows the restart screen.
/// </summary>
public static class Program
{
	const float FRAME = 1 / 60f;

	static readonly string[] footEvents = { "Walk events good step", "Walk events crack step", "Walk events gap step" };
	static readonly string[] otherEvents = { "Walk events crack passed", "Walk events crack healed", "Walk events gap healed", "Walk events tripped", "Walk events splits", "Walk events win" };

	public static void Main(string[] args)
	{
		// Set before parsing, so that "0.5" reads the same under any machine locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		float[] taps = args.Select(a => float.Parse(a)).OrderBy(t => t).ToArray();

		Host.NewScene();
		GameScene scene = GameScene.BuildWalker(3);
		scene.BuildWorld();
		foreach (string walkEvent in footEvents)
		{
			// Each foreach pass gets its own walkEvent, so every lambda prints its own event name.
			Messenger.AddListener<GameObject>(walkEvent, foot => Console.WriteLine("{0:0.00}s {1}, {2} at {3:0.00}", Time.time, walkEvent, foot.name, foot.transform.position.y));
		}
		foreach (string walkEvent in otherEvents)
		{
			Messenger.AddListener(walkEvent, () => Console.WriteLine("{0:0.00}s {1}", Time.time, walkEvent));
		}

		int tap = 0;
		string shownScore = null;
		while (Application.loadedLevelName != "restart" && Time.time < 60)
		{
			for (; tap < taps.Length && taps[tap] <= Time.time + FRAME; tap++)
			{
				Host.QueueMousePress();
			}
			Host.RunFrame(FRAME);
			if (scene.scoreText.text != shownScore)
			{
				shownScore = scene.scoreText.text;
				Console.WriteLine("{0:0.00}s {1}", Time.time, shownScore);
			}
		}

		if (Application.loadedLevelName != "restart")
			Console.WriteLine("60 s passed; the restart screen shows the stored values");
		// Built after the level load has emptied the scene, then given one frame to wake and
		// start.
		Animator effects = new GameObject("WinEffects").AddComponent<Animator>();
		effects.gameObject.AddComponent<WinEffects>();
		Animator rocket = new GameObject("WinRocket").AddComponent<Animator>();
		rocket.gameObject.AddComponent<WinRocket>();
		Host.RunFrame(FRAME);
		Console.WriteLine("Restart screen: score {0}, highScore {1}, newHigh {2}, deathType {3}, win {4}, hasWon {5}, win trigger {6}, IsWin {7}",
			PlayerPrefs.GetFloat("score"), PlayerPrefs.GetFloat("highScore"), PlayerPrefs.GetInt("newHigh"), PlayerPrefs.GetInt("deathType"),
			PlayerPrefs.GetString("win"), PlayerPrefs.GetString("hasWon"), effects.GetBool("win"), rocket.GetBool("IsWin"));
	}
}
