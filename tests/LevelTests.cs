/*
 * Tests a level's play with objects built from the inherited Scene helpers. Each test runs frames
 * through Host.Frame, Run or Feed, and hands acorns to the exit by sending OnTriggerEnter itself.
 * The outcome is read from SceneParam (Victory, Defeat, the acorn counts), ExitBlockCounter, the
 * HUD texts and the PlayerPrefs keys a finished level writes. MakeLevel fills the Acorn, Exit and
 * Launcher fields that Feed and the assertions use, so it has to run before Feed.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	/// <summary>
	/// Filled by MakeLevel, though the loss test sets only Exit; Feed reads Exit on every frame.
	/// </summary>
	GameObject Acorn;
	GameObject Exit;
	GameObject Launcher;

	// A level as its scene holds it: manager, code, camera, one launcher and one exit.
	SceneParam MakeLevel(int level, int fired, int win)
	{
		MakeManager();
		MakeCamera();
		// The arguments are world, level and the acorns needed to win. Level 16 of world 1 saves
		// under World116Acorn, and the HUD test's need of 3 with 2 checked shows as 2/3.
		SceneParam code = MakeCode(1, level, win);
		Acorn = MakeBall("Acorn");
		Exit = MakeExit(Acorn);
		Launcher = Make("Launcher");
		Make("Model", "Model", Launcher).AddComponent<Animation>();
		GameObject zone = Make("SpawnZone", "Untagged", Launcher);
		zone.AddComponent<BoxCollider>();
		SpawnZone spawn = zone.AddComponent<SpawnZone>();
		// Nb takes the fired count; with Force 5 the first fired ball is expected to move at 5
		// along z.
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
		// seconds / 0.02f sets the frame count, so Feed(0.5f) runs 25 frames and Feed(1) runs 50.
		for (int i = 0; i < seconds / 0.02f; i++)
		{
			Host.Frame();
			foreach (GameObject ball in Tagged("Ball"))
			{
				// Checked acorns are skipped, so a ball is handed over until the exit takes it.
				// Once the exit is destroyed, Exit compares equal to null and frames still run
				// without hand-offs.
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
		// Level 16, with three acorns fired and three needed. Winning is expected to remove the
		// launcher, leave six Debris objects and then remove the exit. It should also save 16 as
		// World1's progress and unlock world 2.
		SceneParam code = MakeLevel(16, 3, 3);
		Host.Prefab("GUIVictory");
		Make("Nut", "Bonus");
		Make("Plan2D");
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
		Assert.NotNull(GameObject.Find("Plan2D"));
		Feed(1);
		Assert.Null(GameObject.Find("Plan2D"));
	}

	[Fact]
	public void WrongAndLostAcornsLoseTheLevel()
	{
		MakeManager();
		MakeCamera();
		SceneParam code = MakeCode(1, 1, 1);
		code.AcornPotentiallyCheckable = 2;
		code.NbAcorn = 2;
		Host.Prefab("GUIDefeat");
		Exit = MakeExit(MakeBall("Acorn"));
		GameObject wrong = Spawn(MakeBall("RedAcorn"), Vector3.zero);
		// The red acorn is expected to be marked Checked without raising AcornChecked and to lower
		// the pool to 1. The leaf, which has no Acorn, changes nothing.
		Exit.SendMessage("OnTriggerEnter", wrong.GetComponent<Collider>());
		Exit.SendMessage("OnTriggerEnter", Make("Leaf").AddComponent<BoxCollider>());
		Assert.True(wrong.GetComponent<Acorn>().Checked);
		Assert.Equal(0, code.AcornChecked);
		Assert.Equal(1, code.AcornPotentiallyCheckable);
		GameObject lost = MakeBall("Acorn");
		DestroyIfToLowOnAxe fall = lost.AddComponent<DestroyIfToLowOnAxe>();
		fall.Axe = DestroyIfToLowOnAxe.Axes.Y;
		fall.MinValue = -5;
		// Spawn's copy replaces the template in lost. lost == null therefore tests the copy, which
		// is expected to be destroyed within a second by its DestroyIfToLowOnAxe set to Y and -5;
		// a defeat saves no progress.
		lost = Spawn(lost, Vector3.zero);
		Run(1);
		Assert.True(lost == null);
		Assert.True(code.Defeat);
		Run(0.5f);
		Assert.NotNull(GameObject.Find("GUIDefeat(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("World1"));
	}

	[Fact]
	public void HudShowsTheCountsOfTheLevel()
	{
		MakeManager();
		SceneParam code = MakeCode(1, 1, 3);
		code.AcornChecked = 2;
		code.AcornPotentiallyCheckable = 1;
		code.NbBonus = 1;
		GUIText defeat = Make("Defeat").AddComponent<GUIText>();
		defeat.gameObject.AddComponent<DefeatCounter>();
		GUIText victory = Make("Victory").AddComponent<GUIText>();
		victory.gameObject.AddComponent<VictoryCounter>();
		GUIText balls = Make("Balls").AddComponent<GUIText>();
		balls.text = "0";
		balls.gameObject.AddComponent<GUIBallCounter>();
		GUIText bonus = Make("Bonus").AddComponent<GUIText>();
		bonus.gameObject.AddComponent<GUIBonusCounter>();
		Host.Frame();
		Assert.Equal("", balls.text);
		MakeExit(null).GetComponent<ExitBlockCounter>().BlockCounter = 1;
		MakeExit(null).GetComponent<ExitBlockCounter>().BlockCounter = 2;
		Host.Frame();
		Assert.Equal("2/3", defeat.text);
		Assert.Equal("2", victory.text);
		Assert.Equal("3", balls.text);
		Assert.Equal("1 / 3", bonus.text);
	}

	[Fact]
	public void VictoryTallyCountsUpAndLightsTheCrownsItReaches()
	{
		MakeManager();
		MakeCamera();
		SceneParam code = MakeCode(1, 1, 10);
		code.AcornChecked = 4;
		code.NbAcorn = 4;
		code.AcornSpawnerOnScene = true;
		GameObject tally = Make("Tally", "Counter");
		tally.AddComponent<GUIText>();
		VictoryCounterMax counter = tally.AddComponent<VictoryCounterMax>();
		counter.Speed = 3;
		Font lit = new Font(), off = new Font();
		ScoreStar[] stars = new ScoreStar[3];
		for (int tier = 1; tier <= 3; tier++)
		{
			GameObject star = Make("Star" + tier);
			star.AddComponent<GUITexture>().enabled = false;
			star.AddComponent<GUIText>();
			Make("Lit", "TextLit", star).AddComponent<GUIText>();
			stars[tier - 1] = star.AddComponent<ScoreStar>();
			stars[tier - 1].Pallier = tier;
			stars[tier - 1].FontLit = lit;
			stars[tier - 1].FontOff = off;
		}
		Host.Frame();
		Assert.Equal("5", stars[2].GetComponent<GUIText>().text);
		Run(1);
		Assert.Equal("1", tally.GetComponent<GUIText>().text);
		Assert.Single(Tagged("Ding"));
		Run(5);
		Assert.Equal(4, counter.CurrentNb);
		Assert.Equal(1, Named("Audio: end"));
		// With 4 checked acorns the tally is expected to reach star 2 but not star 3. Star 2's
		// picture turns on and its TextLit child takes the lit font, while its own text keeps the
		// off font.
		Assert.True(stars[1].GetComponent<GUITexture>().enabled);
		Assert.Same(lit, stars[1].GetComponentsInChildren<GUIText>()[1].font);
		Assert.Same(off, stars[1].GetComponent<GUIText>().font);
		Assert.False(stars[2].GetComponent<GUITexture>().enabled);
		Assert.Null(stars[2].GetComponent<GUIText>().font);
	}

	[Fact]
	public void ExitParksCheckedAcornsAndIgnoresThemOnceTheLevelIsDecided()
	{
		SceneParam code = MakeLevel(1, 2, 1);
		code.AcornSpawnerOnScene = true;
		Exit.transform.position = new Vector3(3, 0, 0);
		Exit.transform.parent = Make("Grid").transform;
		Feed(0.2f);
		GameObject first = Tagged("Ball")[0];
		Assert.Equal(5, first.rigidbody.velocity.z);
		Assert.Equal("Default", Launcher.transform.GetChild(0).GetComponent<Animation>().playing);
		// A checked acorn is expected under the exit's parent, Grid. OnTriggerExit then pins it at
		// the exit's position with gravity and collider off and mass 50.
		Assert.Same(Exit.transform.parent, first.transform.parent);
		Exit.SendMessage("OnTriggerExit", first.GetComponent<Collider>());
		Assert.Equal(new Vector3(3, 0, 0), first.transform.position);
		Assert.False(first.rigidbody.useGravity || first.GetComponent<Collider>().enabled);
		Assert.Equal(50, first.rigidbody.mass);
		Assert.True(code.Victory);
		Run(0.5f);
		// Half a second later only the parked acorn is expected to remain, and an acorn arriving
		// after victory is left unchecked.
		Assert.Single(Tagged("Ball"));
		GameObject late = Spawn(Acorn, Vector3.zero);
		Exit.SendMessage("OnTriggerEnter", late.GetComponent<Collider>());
		Assert.False(late.GetComponent<Acorn>().Checked);
		Assert.Equal(1, code.AcornChecked);
	}

	[Fact]
	public void ReplayingALevelKeepsTheBestSavedProgress()
	{
		PlayerPrefs.SetInt("World1", 5);
		PlayerPrefs.SetInt("World13Acorn", 9);
		PlayerPrefs.SetInt("World13Bonus", 3);
		MakeLevel(3, 3, 2);
		Host.Prefab("GUIVictory");
		Feed(2);
		// Saved values above this run's are expected to stay: level 3 does not replace 5, the
		// counts 9 and 3 remain, and world 2 stays locked.
		Assert.Equal(5, PlayerPrefs.GetInt("World1"));
		Assert.Equal(9, PlayerPrefs.GetInt("World13Acorn"));
		Assert.Equal(3, PlayerPrefs.GetInt("World13Bonus"));
		Assert.Equal(0, PlayerPrefs.GetInt("WorldUnlocked2"));
	}
}
