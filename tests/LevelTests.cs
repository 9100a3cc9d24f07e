using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	GameObject Acorn;
	GameObject Exit;

	// A level as its scene holds it: manager, code, camera, one launcher and one exit.
	SceneParam MakeLevel(int level, int fired, int win)
	{
		MakeManager();
		MakeCamera();
		SceneParam code = MakeCode(1, level, win);
		Acorn = MakeBall("Acorn");
		Exit = MakeExit(Acorn);
		GameObject launcher = Make("Launcher");
		Make("Model", "Model", launcher).AddComponent<Animation>();
		GameObject zone = Make("SpawnZone", "Untagged", launcher);
		zone.AddComponent<BoxCollider>();
		SpawnZone spawn = zone.AddComponent<SpawnZone>();
		spawn.Nb = fired;
		spawn.SpawnSpeed = 0.1f;
		spawn.Force = 5;
		spawn.Acorn = Acorn;
		spawn.Particles.AddRange(new[] { Particle, Particle });
		spawn.Sounds.Add(Clip);
		return code;
	}

	// Runs frames, handing each new acorn into the exit's trigger.
	void Feed(float seconds)
	{
		for (int i = 0; i < seconds / 0.02f; i++)
		{
			Host.Frame();
			foreach (GameObject ball in Tagged("Ball"))
			{
				if (Exit != null && !ball.GetComponent<Acorn>().Checked)
				{
					Exit.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
				}
			}
		}
	}

	[Fact]
	public void AcornsFiredIntoTheExitWinTheLevelAndSaveIt()
	{
		SceneParam code = MakeLevel(16, 3, 3);
		Host.Prefab("GUIVictory");
		Make("Nut", "Bonus");
		Feed(0.5f);
		Assert.True(code.Victory);
		Assert.Equal(3, Exit.GetComponent<ExitBlockCounter>().BlockCounter);
		Assert.Null(GameObject.Find("Launcher"));
		Assert.Equal(6, Tagged("Debris").Length);
		Feed(1);
		Assert.Null(GameObject.Find("Exit"));
		Assert.NotNull(GameObject.Find("AudioManager"));
		Assert.Equal(16, PlayerPrefs.GetInt("World1"));
		Assert.Equal(1, PlayerPrefs.GetInt("WorldUnlocked2"));
		Assert.Equal(3, PlayerPrefs.GetInt("World116Acorn"));
		Assert.Equal(2, PlayerPrefs.GetInt("World116Bonus"));
		Assert.NotNull(GameObject.Find("GUIVictory(Clone)"));
	}
}
