/*
 * Test base class: its constructor calls Host.Reset and then registers a Particle prefab and seven
 * "Debris" prefabs with Rigidbodies. Derived tests build manager, camera, code, ball and exit
 * objects with the helpers. They advance time with Run and then count results with Named or
 * Tagged.
 */
using UnityEngine;
using Xunit;

// The stand-in's scene, clock, input and prefs are global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene, and builds the objects that the game's scenes hold.
/// </summary>
public abstract class Scene
{
	protected readonly AudioClip Clip = new AudioClip("hit", 0.5f);
	protected readonly GameObject Particle;

	protected Scene()
	{
		Host.Reset();
		Particle = Host.Prefab("Particle");
		// The bound is inclusive, giving prefabs Debris1 through Debris7.
		for (int i = 1; i <= 7; i++)
		{
			GameObject debris = Host.Prefab("Debris" + i);
			debris.tag = "Debris";
			debris.AddComponent<Rigidbody>();
		}
	}

	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
		{
			// Parenting goes through the transforms, so passing null leaves the object at the
			// root.
			go.transform.parent = parent.transform;
		}
		return go;
	}

	// The manager object of every scene: sounds, pointer, loading picture and crown thresholds.
	protected static GameObject MakeManager()
	{
		GameObject go = Make("AudioManager", "Manager");
		go.AddComponent<AudioManager>().Sounds.AddRange(new[] { new AudioClip("button", 0.2f), new AudioClip("ding", 0.2f), new AudioClip("end", 10) });
		go.AddComponent<Hand>();
		go.AddComponent<GUITexture>();
		go.AddComponent<LoadingScreen>();
		go.AddComponent<LevelPerfectData>();
		return go;
	}

	protected static GameObject MakeCamera()
	{
		GameObject go = Make("MainGameCamera", "MainCamera");
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>();
		return go;
	}

	protected static SceneParam MakeCode(int world, int level, int win)
	{
		SceneParam code = Make("Code", "Code").AddComponent<SceneParam>();
		code.World = world;
		code.LevelNo = level;
		code.MinAcornCheckForWin = win;
		return code;
	}

	protected static GameObject MakeBall(string name)
	{
		GameObject ball = Host.Prefab(name);
		ball.tag = "Ball";
		ball.AddComponent<Acorn>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<BoxCollider>();
		return ball;
	}

	/// <summary>
	/// The method is not static because the counter takes this instance's shared Clip as its sound.
	/// </summary>
	protected GameObject MakeExit(GameObject ball)
	{
		GameObject exit = Make("Exit", "Exit");
		ExitBlockCounter counter = exit.AddComponent<ExitBlockCounter>();
		counter.Ball = ball;
		counter.Sound = Clip;
		return exit;
	}

	protected static GameObject Spawn(GameObject prefab, Vector3 position)
	{
		return (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
	}

	protected static void Run(float seconds)
	{
		// Rounds to the nearest 0.02-second step. For example, Run(0.5) gives 25 frames and
		// Run(0.03) gives 1.5 + 0.5, which makes 2 frames. Zero or negative seconds give no
		// frames.
		for (int i = 0; i < (int)(seconds / 0.02f + 0.5f); i++)
		{
			Host.Frame();
		}
	}

	protected static int Named(string name)
	{
		// Counts every GameObject whose name matches exactly, without regard to tag or active
		// prefab role.
		return System.Array.FindAll((GameObject[])Object.FindObjectsOfType(typeof(GameObject)), go => go.name == name).Length;
	}

	protected static GameObject[] Tagged(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag);
	}
}
