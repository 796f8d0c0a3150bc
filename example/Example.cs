// The engine's part: builds the scenes "menu" and "main" in code, runs frames and turns typed lines
// into button presses, movement and contacts, each answered by a status line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Example
{
	/// <summary>
	/// Seconds per simulated frame; wait turns seconds into a frame count with it, and each
	/// Engine.Frame call passes it on as Time.deltaTime.
	/// </summary>
	const float frame = 0.02f;

	public static void Main()
	{
		Example example = new Example();
		Console.WriteLine(example.Status());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(example.Run(line));
		}
	}

	public Example()
	{
		// Invariant culture makes float.Parse read and ToString print a dot as the decimal
		// separator on any machine, so commands and status text don't depend on locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Index 0 is menu and 1 is main; loading a scene destroys every object in the static scene
		// list, including those of an earlier Example, and then runs the scene's build method.
		SceneManager.scenes = new List<(string, Action)> { ("menu", BuildMenu), ("main", BuildMain) };
		Application.LoadLevel(0);
		// One frame, so the new scripts receive Start before the first status is read.
		Engine.Frame(frame);
	}

	static void BuildMenu()
	{
		GameObject menu = new GameObject("Menu");
		new GameObject("LoadingCanvas").AddComponent<Canvas>().enabled = false;
		new GameObject("LoadingScreenText").AddComponent<Text>();
		new GameObject("ProgressBar");
		new GameObject("LoadingScreen").AddComponent<LoadingScreen>().Menu = menu;
	}

	static void BuildMain()
	{
		GameObject playGround = new GameObject("PlayGround");
		// Inactive, so GameObject.Find does not return it; the tests look for a PlayGround(Clone)
		// instead.
		playGround.SetActive(false);
		new GameObject("GameManager").AddComponent<GameManager>().PlayGround = playGround;
		foreach (string canvas in new[] { "GameOver", "Controller", "Bar" })
		{
			new GameObject(canvas).AddComponent<Canvas>();
		}
		new GameObject("HealthBar");
		new GameObject("TimeBar");
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Health>();
		new GameObject("AdManager").AddComponent<AdManager>();

		GameObject zombie = new GameObject("Zombie");
		zombie.tag = "Zombie";
		// The template stays inactive, so frames don't run its Zombie script and Status doesn't
		// count it; Instantiate gives active clones, and only they are counted.
		zombie.SetActive(false);
		zombie.AddComponent<Zombie>();
		zombie.AddComponent<NavMeshAgent>();
		zombie.AddComponent<Animation>();
		zombie.AddComponent<AudioSource>();
		TimeManager spawner = new GameObject("SpawnManager").AddComponent<TimeManager>();
		spawner.Zombie = zombie;
		// Each point is 20 units from the player's start.
		int[] xs = { 20, -20, 0, 0, 12, -12 };
		int[] zs = { 0, 0, 20, -20, 16, -16 };
		// Six points; for example, (12, 0, 16) lies sqrt(144 + 256) = 20 from the origin.
		spawner.SpawnPoints = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			spawner.SpawnPoints[i] = new GameObject("SpawnPoint");
			spawner.SpawnPoints[i].transform.position = new Vector3(xs[i], 0, zs[i]);
		}

		GameObject finish = new GameObject("Finish");
		finish.tag = "Finish";
		finish.AddComponent<Collider>();
	}

	public string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject player = GameObject.Find("Player");
		// Looked up again on every line because a scene load replaces all objects; the inactive
		// template is skipped, so this is the first active clone or null.
		GameObject zombie = GameObject.FindGameObjectWithTag("Zombie");
		// A line with fewer than two words, or an unknown verb, gets the usage text and runs no
		// frame.
		switch (words.Length > 1 ? words[0] : "")
		{
			case "press":
				GameObject.Find(words[1])?.SendMessage(words[2]);
				break;
			case "wait":
				// Round(seconds / frame) frames in all, the last being the frame after the switch:
				// wait 0.06 gives 3, two here and one below, and wait 0.02 gives only that one.
				for (int i = (int)Math.Round(float.Parse(words[1]) / frame); i > 1; i--)
				{
					Engine.Frame(frame);
				}
				break;
			// The guard uses Object's bool conversion, so a missing or destroyed player falls
			// through to the usage text; touch is guarded the same way on the zombie.
			case "move" when player:
				player.transform.position = new Vector3(float.Parse(words[1]), 0, float.Parse(words[2]));
				break;
			case "touch" when zombie:
				Collision contact = new Collision { gameObject = player };
				zombie.SendMessage("OnCollisionEnter", contact);
				// touch N sends N contact messages before the exit, all within one frame: touch
				// 100 gives Enter, 99 Stay and then Exit.
				for (int step = 1; step < int.Parse(words[1]); step++)
				{
					zombie.SendMessage("OnCollisionStay", contact);
				}
				zombie.SendMessage("OnCollisionExit", contact);
				break;
			case "enter":
				GameObject.Find(words[1])?.SendMessage("OnTriggerEnter", GameObject.Find("Finish").GetComponent<Collider>());
				break;
			default:
				return "lines: press OBJECT METHOD | wait SECONDS | move X Z | touch STEPS | enter OBJECT";
		}
		Engine.Frame(frame);
		return Status();
	}

	public string Status()
	{
		string status = SceneManager.activeScene;
		Text loadingText = GameObject.Find("LoadingScreenText")?.GetComponent<Text>();
		if (loadingText && loadingText.text != null)
		{
			status += " | " + loadingText.text;
		}
		foreach (string bar in new[] { "ProgressBar", "HealthBar", "TimeBar" })
		{
			GameObject obj = GameObject.Find(bar);
			// Scale x with two decimals, such as ProgressBar 0.25; a bar that is missing or
			// inactive is left out.
			status += obj ? " | " + bar + " " + obj.transform.localScale.x.ToString("0.00") : "";
		}
		foreach (string canvas in new[] { "LoadingCanvas", "Controller", "Bar", "GameOver" })
		{
			Canvas obj = GameObject.Find(canvas)?.GetComponent<Canvas>();
			status += obj ? " | " + canvas + (obj.enabled ? " on" : " off") : "";
		}
		GameObject player = GameObject.Find("Player");
		if (player)
		{
			Vector3 at = player.transform.position;
			GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
			// Coordinates use 0.##, so 0 prints as 0 and 12.5 as 12.5; ads is the static count of
			// shown ads, which survives scene loads.
			status += " | Player " + at.x.ToString("0.##") + " " + at.z.ToString("0.##") + " | zombies " + zombies.Length + " | ads " + Advertisement.shown;
			foreach (GameObject zombie in zombies)
			{
				Vector3 to = zombie.GetComponent<NavMeshAgent>().destination;
				status += " | zombie " + Vector3.Distance(zombie.transform.position, at).ToString("0.0") + " to " + to.x.ToString("0.##") + " " + to.z.ToString("0.##")
					+ " " + zombie.GetComponent<Animation>().playing + " " + zombie.GetComponent<AudioSource>().volume.ToString("0.##");
			}
		}
		return status;
	}
}
