/*
 * Drives world 1, level 1 without a renderer. It registers the prefabs that scripts copy or load
 * by name, builds the level's scene objects, then steps Host.Frame until an object named
 * GUIVictory(Clone) or GUIDefeat(Clone) is running or 60 seconds of game time pass. Contacts are
 * not simulated, so after each frame the loop itself sends the exit trigger messages for the first
 * acorns it sees and tracks the rest until they are destroyed. It then prints the SceneParam
 * outcome, three saved prefs and, after a victory, the tally's changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's part for one level: registers its prefabs, builds its objects as its scene
/// would, runs frames and hands the fired acorns into the exit, which the stand-in cannot do.
/// Arguments: how many acorns the launcher fires, and how many of them reach the exit.
/// </summary>
public static class Program
{
	static GameObject Make(string name, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<GUIText>().text;
	}

	public static void Main(string[] args)
	{
		// A missing argument falls back to 5 fired or 4 reaching; a non-numeric one makes
		// int.Parse throw.
		int fired = args.Length > 0 ? int.Parse(args[0]) : 5;
		int reaching = args.Length > 1 ? int.Parse(args[1]) : 4;
		AudioClip sound = new AudioClip("pop", 0.3f);

		//Prefabs
		GameObject acorn = Host.Prefab("Acorn");
		// Scripts added to a prefab are not woken, and nothing under it is found or updated, until
		// Instantiate copies it.
		acorn.tag = "Ball";
		acorn.AddComponent<Acorn>();
		acorn.AddComponent<Rigidbody>();
		acorn.AddComponent<BoxCollider>();
		DestroyIfToLowOnAxe fall = acorn.AddComponent<DestroyIfToLowOnAxe>();
		fall.Axe = DestroyIfToLowOnAxe.Axes.Y;
		fall.MinValue = -10;
		GameObject launch = Host.Prefab("LaunchParticle"), burst = Host.Prefab("BurstParticle");
		for (int i = 1; i <= 4; i++)
		{
			Host.Prefab("Debris" + i).AddComponent<Rigidbody>();
		}
		GameObject victory = Host.Prefab("GUIVictory");
		// Tally joins the scene but is parented to the victory prefab, so it only runs as part of
		// a GUIVictory clone; that clone's copy is the one found by the Counter tag at the end.
		GameObject tally = new GameObject("Tally");
		tally.tag = "Counter";
		tally.transform.parent = victory.transform;
		tally.AddComponent<GUIText>();
		tally.AddComponent<VictoryCounterMax>().Speed = 3;
		Host.Prefab("GUIDefeat");

		//Level 1 of world 1
		GameObject manager = Make("AudioManager", "Manager");
		manager.AddComponent<AudioManager>().Sounds.AddRange(new[] { new AudioClip("button", 0.2f), new AudioClip("ding", 0.2f), new AudioClip("end", 0.5f) });
		manager.AddComponent<Hand>();
		manager.AddComponent<GUITexture>();
		manager.AddComponent<LoadingScreen>();
		manager.AddComponent<LevelPerfectData>();
		// AddComponent wakes the script at once, so its Awake runs before World, LevelNo and
		// MinAcornCheckForWin are set; its Start comes with the first Host.Frame, after them.
		SceneParam code = Make("Code", "Code").AddComponent<SceneParam>();
		code.World = 1;
		code.LevelNo = 1;
		code.MinAcornCheckForWin = 3;
		GameObject camera = Make("MainGameCamera", "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		GameObject launcher = Make("Launcher");
		launcher.transform.position = new Vector3(-4, 3, 0);
		launcher.transform.rotation = Quaternion.Euler(0, 90, 0);
		GameObject model = Make("Model", "Model");
		// The parent setter keeps world placement, so Model and SpawnZone stay at the world
		// origin, not at the launcher's position.
		model.transform.parent = launcher.transform;
		model.AddComponent<Animation>();
		GameObject zone = Make("SpawnZone");
		zone.transform.parent = launcher.transform;
		zone.AddComponent<BoxCollider>();
		SpawnZone spawn = zone.AddComponent<SpawnZone>();
		spawn.Nb = fired;
		spawn.SpawnSpeed = 0.5f;
		spawn.Force = 6;
		spawn.Acorn = acorn;
		spawn.Particles.AddRange(new[] { launch, burst });
		spawn.Sounds.Add(sound);
		GameObject exit = Make("Exit", "Exit");
		exit.transform.position = new Vector3(4, -2, 0);
		exit.AddComponent<ExitBlockCounter>().Ball = acorn;
		exit.GetComponent<ExitBlockCounter>().Sound = sound;
		// Each GUIText goes on before its counter, so it is already on the object when the counter
		// wakes.
		Make("HUDDefeat").AddComponent<GUIText>().gameObject.AddComponent<DefeatCounter>();
		Make("HUDVictory").AddComponent<GUIText>().gameObject.AddComponent<VictoryCounter>();
		Make("HUDBalls").AddComponent<GUIText>().gameObject.AddComponent<GUIBallCounter>();

		Console.WriteLine("World 1, level 1: the launcher fires " + fired + " acorns, " + reaching + " reach the exit, " + code.MinAcornCheckForWin + " are needed.");
		List<GameObject> seen = new List<GameObject>(), falling = new List<GameObject>();
		List<string> events = new List<string>();
		while (GameObject.Find("GUIVictory(Clone)") == null && GameObject.Find("GUIDefeat(Clone)") == null && Time.time < 60)
		{
			Host.Frame();
			// Events from the previous pass print only after this frame, so the HUD text already
			// reflects how the scripts handled them.
			foreach (string e in events)
			{
				Console.WriteLine(e + "  HUD: " + Text("HUDDefeat") + " to win, score " + Text("HUDVictory") + ", " + Text("HUDBalls") + " in the exits");
			}
			events.Clear();
			// Only running objects are returned, so the Ball-tagged prefab is never counted; seen
			// stops an acorn being handled twice.
			foreach (GameObject ball in GameObject.FindGameObjectsWithTag("Ball"))
			{
				if (seen.Contains(ball))
				{
					continue;
				}
				seen.Add(ball);
				// With the defaults 5 and 4, acorns 1 to 4 are sent into the exit and acorn 5 is
				// left to fall.
				if (seen.Count <= reaching)
				{
					//Les collisions ne sont pas resolues : l'hote pose la balle dans la sortie
					exit.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
					exit.SendMessage("OnTriggerExit", ball.GetComponent<Collider>());
					events.Add("Acorn " + seen.Count + " reaches the exit.");
				}
				else
				{
					falling.Add(ball);
				}
			}
			// A destroyed object compares equal to null, so this picks the falling acorns
			// destroyed since; IndexOf still finds them because Equals compares references.
			foreach (GameObject ball in falling.FindAll(b => b == null))
			{
				falling.Remove(ball);
				events.Add("Acorn " + (seen.IndexOf(ball) + 1) + " falls out of the level.");
			}
		}

		Console.WriteLine(code.Victory ? "Victory!" : code.Defeat ? "Defeat." : "No result.");
		foreach (string key in new[] { "World1", "World11Acorn", "World11Bonus" })
		{
			Console.WriteLine("Saved " + key + " = " + PlayerPrefs.GetInt(key));
		}
		if (code.Victory)
		{
			VictoryCounterMax counter = GameObject.FindGameObjectWithTag("Counter").GetComponent<VictoryCounterMax>();
			int shown = 0;
			// Five more seconds is 250 frames; a line prints only when CurrentNb changes.
			for (float end = Time.time + 5; Time.time < end; Host.Frame())
			{
				if (counter.CurrentNb != shown)
				{
					shown = counter.CurrentNb;
					Console.WriteLine("Tally: " + counter.GetComponent<GUIText>().text);
				}
			}
		}
	}
}
