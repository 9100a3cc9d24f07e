/*
 * Tests the menus through GUITexture buttons carrying ClicOnGUITexture, whose names pick the
 * action. Each button is clicked by sending OnMouseUpAsButton and running one frame. Results are
 * read from the level name Application reports and from the Requests list, where quit, URL and
 * stat calls are recorded. PlayerPrefs, the AudioManager flags and the buttons' textures and
 * colours are checked as well. Most tests make the manager first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	// A GUITexture button, whose name tells ClicOnGUITexture what it does.
	static ClicOnGUITexture Button(string name, GameObject parent = null)
	{
		// Made only when none exists, so all buttons of a test share one camera.
		if (Camera.main == null)
		{
			MakeCamera();
		}
		GameObject go = Make(name, "Untagged", parent);
		go.AddComponent<GUITexture>();
		return go.AddComponent<ClicOnGUITexture>();
	}

	// Clicks and runs the frame, at whose end a level may load.
	static string Click(ClicOnGUITexture button)
	{
		button.gameObject.SendMessage("OnMouseUpAsButton");
		Host.Frame();
		return Application.loadedLevelName;
	}

	static AudioSource LastSound()
	{
		GameObject[] sounds = Tagged("AudioSource");
		// The last AudioSource-tagged object is taken as the sound the last click made; on an
		// empty array the index -1 throws.
		return sounds[sounds.Length - 1].GetComponent<AudioSource>();
	}

	[Fact]
	public void MainMenuButtonsToggleSoundConfirmQuitAndOpenPages()
	{
		AudioManager audio = MakeManager().GetComponent<AudioManager>();
		audio.Music = new AudioClip("music", 60);
		Texture on = new Texture(), onHover = new Texture(), off = new Texture(), offHover = new Texture();
		ClicOnGUITexture music = Button("GUITextureMusic");
		music.BasicTexture = on;
		music.HoverTexture = onHover;
		music.AltBasicTexture = off;
		music.AltHoverTexture = offHover;
		GUITexture sounds = Button("GUITextureMute").GetComponent<GUITexture>();
		GameObject confirm = Make("GUIConfirm");
		ClicOnGUITexture quit = Button("GUIQuitYes", confirm);
		ClicOnGUITexture no = Button("GUINo", confirm);
		quit.gameObject.SetActive(false);
		no.gameObject.SetActive(false);
		Host.Frame();
		// Muting music is expected to mute the sounds too. It swaps the button's basic texture
		// with its alternate and shows the alternate hover texture.
		Click(music);
		Assert.True(audio.Musicmute && audio.mute);
		Assert.Same(offHover, music.GetComponent<GUITexture>().texture);
		Assert.Same(off, music.BasicTexture);
		Assert.True(GameObject.Find("Audio: music").GetComponent<AudioSource>().mute);
		// The mute button then turns sounds back on while music stays muted, and its own click
		// sound is expected muted. A second click mutes them again and darkens the button.
		Click(sounds.GetComponent<ClicOnGUITexture>());
		Assert.True(LastSound().mute);
		Assert.False(audio.mute);
		Assert.Equal(new Color(1, 1, 1, 0.5019608f), sounds.color);
		Click(sounds.GetComponent<ClicOnGUITexture>());
		Assert.True(audio.mute);
		Assert.Equal(0.1882353f, sounds.color.r);
		Click(music);
		Assert.False(audio.Musicmute || audio.mute);
		Assert.Same(on, music.BasicTexture);
		Assert.False(GameObject.Find("Audio: music").GetComponent<AudioSource>().mute);
		ClicOnGUITexture exit = Button("GUITextureExit");
		Click(exit);
		Click(no);
		AudioSource noSound = LastSound();
		// With the confirmation hidden, Yes is expected to do nothing: no request and no new
		// sound.
		Click(quit);
		Assert.Empty(Application.Requests);
		Assert.Same(noSound, LastSound());
		Click(exit);
		Assert.NotNull(GameObject.Find("GUIQuitYes"));
		Click(quit);
		Assert.Equal(new[] { "Quit" }, Application.Requests);
		Click(Button("GUITextureBuy"));
		Click(Button("GUITextureAndroid"));
		Click(Button("GUITextureKongregate"));
		Assert.Equal("Quit", Application.Requests[0]);
		Assert.All(Application.Requests.GetRange(1, 3), r => Assert.StartsWith("OpenURL http", r));
		Assert.Equal("WorldMenu1", Click(Button("GUITexturePlay")));
		Assert.Equal("Info", Click(Button("GUITextureInfo")));
		// With End saved as 1, the Info button is expected to lead to the End scene instead of
		// Info.
		PlayerPrefs.SetInt("End", 1);
		Assert.Equal("End", Click(Button("GUITextureInfo")));
		Assert.Equal("FirstScene", Click(Button("GUITextureBack")));
		ClicOnGUITexture backMenu = Button("GUITextureBackMenu");
		backMenu.SceneName = "Options";
		Assert.Equal("Options", Click(backMenu));
		Assert.Same(audio, GameObject.Find("AudioManager").GetComponent<AudioManager>());
	}

	[Fact]
	public void WorldMenuShowsCrownsAndCoversAndLoadsALevelBehindTheLoadingPicture()
	{
		GameObject manager = MakeManager();
		PlayerPrefs.SetInt("World1", 2);
		PlayerPrefs.SetInt("World11Acorn", 5);
		PlayerPrefs.SetInt("World12Acorn", 1);
		foreach (string prefab in new[] { "GUIHidden", "GUICouronne1", "GUIPasCouronne1" })
		{
			Host.Prefab(prefab).AddComponent<MenuCoord>();
		}
		GameObject world1 = Make("GUIMainMenu1");
		FillPerfect perfect = world1.AddComponent<FillPerfect>();
		perfect.Pallier = 1;
		perfect.LevelPerWorld = 16;
		perfect.CurrentWorld = 1;
		FillHidden hidden = world1.AddComponent<FillHidden>();
		hidden.MaxLevel = 16;
		hidden.WorldName = 1;
		GameObject world2 = Make("GUIMainMenu2");
		hidden = world2.AddComponent<FillHidden>();
		hidden.MaxLevel = 16;
		hidden.WorldName = 2;
		Run(0.1f);
		LevelPerfectData data = manager.GetComponent<LevelPerfectData>();
		Assert.Equal(1, data.Stars[0][0][0]);
		Assert.Equal(0, data.Stars[0][2][0]);
		// A set of local positions counts distinct slots, so children placed at one spot count
		// once.
		HashSet<Vector3> slots = new HashSet<Vector3>();
		foreach (Transform slot in GameplayTools.FindChildren(world1.transform))
		{
			slots.Add(slot.localPosition);
		}
		Assert.Equal(15, slots.Count);
		Assert.Single(GameplayTools.FindChildrenByName(world1.transform, "GUICouronne1(Clone)"));
		Assert.Single(GameplayTools.FindChildrenByName(world1.transform, "GUIPasCouronne1(Clone)"));
		// World 2 has no saved progress, so all 16 of its levels are expected to get the hidden
		// cover.
		Assert.Equal(16, GameplayTools.FindChildrenByName(world2.transform, "GUIHidden(Clone)").Count);
		ClicOnGUITexture level = Button("GUIBallLevel3");
		level.SceneName = "World13";
		level.gameObject.SendMessage("OnMouseUpAsButton");
		// The click is expected to change the Stars data and switch loading_on before any frame.
		// The level loads on the next frame with the manager's loading picture shown, hidden again
		// one frame later.
		Assert.Equal(1, data.Stars[0][2][0]);
		Assert.Equal(0, data.Stars[0][0][1]);
		Assert.True(manager.GetComponent<LoadingScreen>().loading_on);
		Host.Frame();
		Assert.Equal("World13", Application.loadedLevelName);
		Assert.True(manager.GetComponent<GUITexture>().enabled);
		Host.Frame();
		Assert.False(manager.GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void SwipesAndWorldButtonsPageTheMenus()
	{
		MakeManager();
		GameObject menus = Make("Menus");
		menus.AddComponent<DragDetector>();
		menus.AddComponent<GUIDisableAllChildrenIfOutOfScreen>();
		GUIGoToPointByVelocity[] pages = new GUIGoToPointByVelocity[4];
		Texture select = new Texture(), noSelect = new Texture();
		GameObject dots = Make("Pages", "Page");
		dots.AddComponent<RefreshPages>().Select = select;
		dots.GetComponent<RefreshPages>().NoSelect = noSelect;
		// Four pages one unit apart under Menus, each with a title half a unit to its right and a
		// dot under Pages; only the first starts active.
		for (int i = 0; i < 4; i++)
		{
			GameObject menu = Make("GUIMainMenu" + (i + 1), "Menu", menus);
			menu.transform.position = new Vector3(i, 0, 0);
			pages[i] = menu.AddComponent<GUIGoToPointByVelocity>();
			pages[i].Target = menu.transform.position;
			pages[i].Active = i == 0;
			Make("Title", "Untagged", menu).AddComponent<GUIText>().transform.position = new Vector3(i + 0.5f, 0, 0);
			Make("GUIPage" + (i + 1), "Untagged", dots).AddComponent<GUITexture>();
		}
		ClicOnGUITexture next = Button("GUITextureNextWorld", pages[0].gameObject), back = Button("GUITextureBackWorld", pages[1].gameObject);
		Host.Frame();
		Assert.Same(select, dots.transform.GetChild(0).GetComponent<GUITexture>().texture);
		Assert.True(pages[0].GetComponentsInChildren<GUIText>()[0].enabled);
		Assert.False(pages[2].GetComponentsInChildren<GUIText>()[0].enabled);
		Input.SetTouches(new Touch { phase = TouchPhase.Began });
		Host.Frame();
		// A 50-pixel swipe to the left held for 0.1 seconds is expected to move Menus and the
		// first page to x -0.525. DisableMove is set on the buttons while the drag lasts.
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-50, 0) });
		Run(0.1f);
		Assert.Equal(-0.525f, menus.transform.position.x, 3);
		Assert.Equal(-0.525f, pages[0].transform.position.x, 3);
		Assert.True(next.DisableMove);
		Input.SetTouches(new Touch { phase = TouchPhase.Ended });
		Host.Frame();
		Input.SetTouches();
		Assert.False(next.DisableMove);
		// Ending the swipe is expected to make page 2 active and move the dot selection to it;
		// after two seconds the pages have slid one unit left.
		Assert.True(pages[1].Active && !pages[0].Active);
		Assert.Same(select, dots.transform.GetChild(1).GetComponent<GUITexture>().texture);
		Assert.Same(noSelect, dots.transform.GetChild(0).GetComponent<GUITexture>().texture);
		Run(2);
		Assert.Equal(Vector3.zero, pages[1].transform.position);
		Assert.Equal(new Vector3(-1, 0, 0), pages[0].transform.position);
		// Next on a page no longer active is expected to change nothing. Back then returns to page
		// 1, and Next moves on again, shifting the targets one unit left so page 4 aims at x 2.
		Click(next);
		Assert.Equal(new Vector3(-1, 0, 0), pages[0].Target);
		Click(back);
		Assert.True(pages[0].Active && !pages[1].Active);
		Click(next);
		Assert.True(pages[1].Active);
		Assert.Equal(new Vector3(2, 0, 0), pages[3].Target);
		Assert.Same(select, dots.transform.GetChild(1).GetComponent<GUITexture>().texture);
	}

	[Fact]
	public void MenuTextsAreSizedAndSavedDataIsDeletedOrUnlocked()
	{
		MakeManager();
		GameObject texts = Make("Texts");
		Transform plain = Make("Plain", "Untagged", texts).AddComponent<GUIText>().transform;
		Transform lit = Make("Lit", "TextLit", texts).AddComponent<GUIText>().transform;
		FontSize size = texts.AddComponent<FontSize>();
		size.MenuFontSize = 0.05f;
		size.Y = 0.9f;
		GameObject confirm = Make("GUIConfirm");
		ClicOnGUITexture yes = Button("GUIYes", confirm), no = Button("GUINo", confirm), delete = Button("GUIDeleteUserData");
		yes.gameObject.SetActive(false);
		no.gameObject.SetActive(false);
		Click(delete);
		// FontSize is expected to scale each text to MenuFontSize and place it at Y, with TextLit
		// texts 0.01 lower.
		Assert.Equal(new Vector3(0.05f, 0.05f, 0), plain.localScale);
		Assert.Equal(0.9f, plain.localPosition.y);
		Assert.Equal(0.89f, lit.localPosition.y, 4);
		Assert.NotNull(GameObject.Find("GUIYes"));
		Assert.NotNull(GameObject.Find("GUINo"));
		Click(no);
		Assert.Null(GameObject.Find("GUIYes"));
		// Yes is expected to wipe the saved data and lead to WorldMenu1, so World1's 5 goes back
		// to 0.
		PlayerPrefs.SetInt("World1", 5);
		Click(delete);
		Assert.Equal("WorldMenu1", Click(yes));
		Assert.Equal(0, PlayerPrefs.GetInt("World1"));
		Application.LoadLevel("Options");
		Host.Frame();
		Assert.Equal("WorldMenu1", Click(Button("GUIDebug")));
		Assert.Equal(15, PlayerPrefs.GetInt("World3"));
		// The two unlock keys are ANDed, so the check holds only when both are odd; with 0 or 1
		// flags, both must be set.
		Assert.Equal(1, PlayerPrefs.GetInt("WorldUnlocked2") & PlayerPrefs.GetInt("WorldUnlocked3"));
	}

	// The end of level buttons, on a level of world, with its Code object.
	static string Next(int world, int level)
	{
		MakeCode(world, level, 3).AcornSpawnerOnScene = true;
		return Click(Button("GUITextureNext"));
	}

	[Fact]
	public void EndOfLevelButtonsRetryWithTheBarrelsOrGoOn()
	{
		GameObject manager = MakeManager();
		Application.LoadLevel("World25");
		Host.Frame();
		MakeCode(2, 5, 3).AcornSpawnerOnScene = true;
		// A barrel turned 30 degrees about z. Retry is expected to store its rotation on the
		// manager's Hand before the reload removes the barrel.
		Make("Barrel", "Tonneau").transform.rotation = Quaternion.Euler(0, 0, 30);
		Host.Frame();
		Assert.Equal("World25", Click(Button("GUITextureRetry")));
		Assert.Single(manager.GetComponent<Hand>().BarrelRotations);
		Assert.Empty(Tagged("Tonneau"));
		MakeManager();
		// A second manager is made as on a fresh load, and after a frame only the first is
		// expected to remain. With BarrelHelp, it puts the stored 30 degrees back on the new
		// barrel and empties the list.
		SceneParam code = MakeCode(2, 5, 3);
		code.BarrelHelp = true;
		code.AcornSpawnerOnScene = true;
		GameObject barrel = Make("Barrel", "Tonneau");
		Host.Frame();
		Assert.Same(manager, Assert.Single(Tagged("Manager")));
		Assert.Equal(30, barrel.transform.rotation.eulerAngles.z, 2);
		Assert.Empty(manager.GetComponent<Hand>().BarrelRotations);
		Assert.Equal("WorldMenu2", Click(Button("GUITextureMenu")));
		// Next goes to the following level; after level 16 of world 2 it goes to WorldMenu2to3.
		// After level 16 of world 3 it goes to End and saves End as 1.
		Assert.Equal("World26", Next(2, 5));
		Assert.Equal("WorldMenu2to3", Next(2, 16));
		Assert.Equal(0, PlayerPrefs.GetInt("End"));
		Assert.Equal("End", Next(3, 16));
		Assert.Equal(1, PlayerPrefs.GetInt("End"));
	}

	[Fact]
	public void EndingSendsItsStatAndFiresOnce()
	{
		MakeManager();
		MakeCamera();
		Make("End").AddComponent<End>();
		FireCraftEnding fire = Make("Fire").AddComponent<FireCraftEnding>();
		fire.transform.position = new Vector3(2, 3, 0);
		fire.Particles.Add(Particle);
		fire.Sounds.Add(Clip);
		// With time 1, the fire is expected to leave no particle at 0.9 seconds and exactly one,
		// at its own position, by 2.9 seconds, destroying itself. The End stat goes out once
		// within the first 0.9 seconds.
		fire.time = 1;
		Run(0.9f);
		Assert.Equal("ExternalCall kongregate.stats.submit(End, 1)", Assert.Single(Application.Requests));
		Assert.Null(GameObject.Find("Particle(Clone)"));
		Run(2);
		Assert.Equal(new Vector3(2, 3, 0), GameObject.Find("Particle(Clone)").transform.position);
		Assert.Equal(1, Named("Particle(Clone)"));
		Assert.True(fire == null);
	}

	[Fact]
	public void AdListenerLivesOnceAcrossLoadsAndLogsWhatTheAgentReports()
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Console output is captured to check the listener's log; the finally block restores the
		// old writer even when a step throws.
		Console.SetOut(log);
		try
		{
			Make("Ads").AddComponent<AdmobAdListener>();
			Host.Frame();
			Application.LoadLevel("World11");
			Host.Frame();
			// A second listener made after the load is expected to be dropped, leaving one
			// listener, one agent and one logged failure.
			Make("Ads").AddComponent<AdmobAdListener>();
			Run(0.1f);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Single(GameObject.FindObjectsOfType(typeof(AdmobAdListener)));
		Assert.Single(GameObject.FindObjectsOfType(typeof(AdmobAdAgent)));
		Assert.Equal("AdmobAdListener - OnFailedToReceiveAd() Fired. Error: no ad network" + Environment.NewLine, log.ToString());
	}

	[Fact]
	public void CursorOverTheInterfaceIsFlaggedForATenthOfASecond()
	{
		UniqueSurvivor gui = Make("GUI", "GUI").AddComponent<UniqueSurvivor>();
		GameObject block = Make("Block");
		block.AddComponent<SimpleTextureCursorBlock>();
		ClicOnGUITexture button = Button("GUITexturePlay");
		// The block is expected to set CursorOnGui on the frame after OnMouseOver and clear it
		// within 0.2 seconds. A button sets it only when not disabled, and without waiting for a
		// frame.
		button.Disable = true;
		Run(0.5f);
		block.SendMessage("OnMouseOver");
		Host.Frame();
		Assert.True(gui.CursorOnGui);
		Run(0.2f);
		Assert.False(gui.CursorOnGui);
		button.gameObject.SendMessage("OnMouseOver");
		Assert.False(gui.CursorOnGui);
		button.Disable = false;
		button.gameObject.SendMessage("OnMouseOver");
		Assert.True(gui.CursorOnGui);
	}
}
