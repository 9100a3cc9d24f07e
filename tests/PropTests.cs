/*
 * Tests level props: teleport barrels, the launcher's turning, the dragged camera, moving
 * decorations, collision effects, the acorn sorter and a fading hint. Each prop is triggered by
 * SendMessage with Unity's callback names, by a hand-built Collision, or by setting mouse and
 * touches on Input before running frames. Results are read from transforms, rigidbody velocities,
 * animation names and objects counted by tag or name.
 */
using UnityEngine;
using Xunit;

public class PropTests : Scene
{
	// A barrel tagged Tonneau, with its TeleportZone, its Out point and its Model.
	GameObject MakeBarrel(int id, bool exit, Vector3 position, Quaternion rotation)
	{
		// The TeleportZone is the barrel's first child, as the tests' GetChild(0) needs, and Out
		// sits one unit above the barrel.
		GameObject barrel = Make("Barrel", "Tonneau");
		barrel.transform.position = position;
		barrel.transform.rotation = rotation;
		GameObject zone = Make("TeleportZone", "Untagged", barrel);
		zone.AddComponent<BoxCollider>();
		TeleportZone teleport = zone.AddComponent<TeleportZone>();
		teleport.Id = id;
		teleport.Out = exit;
		teleport.Force = 5;
		teleport.Particles.AddRange(new[] { Particle, Particle });
		teleport.Sounds.Add(Clip);
		Make("Out", "Untagged", barrel).transform.position = position + new Vector3(0, 1, 0);
		Make("Model", "Model", barrel).AddComponent<Animation>();
		return barrel;
	}

	static string Playing(GameObject barrel)
	{
		return GameplayTools.FindChildrenWithTag(barrel.transform, "Model")[0].GetComponent<Animation>().playing;
	}

	[Fact]
	public void BarrelsSendBallsToTheirMatchAndBreakWhenSpent()
	{
		MakeManager();
		MakeCamera();
		// The two barrels with Id 1 pair up, one marked Out; barrel 2 has no partner and a Life of
		// 1.
		GameObject entry = MakeBarrel(1, false, Vector3.zero, Quaternion.identity);
		GameObject exit = MakeBarrel(1, true, new Vector3(5, 0, 0), Quaternion.Euler(0, 90, 0));
		GameObject alone = MakeBarrel(2, false, new Vector3(-5, 0, 0), Quaternion.identity);
		alone.transform.GetChild(0).GetComponent<TeleportZone>().Life = 1;
		GameObject ball = Spawn(MakeBall("Acorn"), Vector3.zero);
		Host.Frame();
		entry.transform.GetChild(0).gameObject.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
		// The ball is expected at the exit barrel's Out point, moving at Force along that barrel's
		// forward, which its 90-degree turn about y points along +x. The entry plays Eat.
		Assert.Equal(new Vector3(5, 1, 0), ball.transform.position);
		Assert.Equal(new Vector3(5, 0, 0), ball.rigidbody.velocity);
		Assert.Equal("Eat", Playing(entry));
		Assert.Equal("Default", Playing(exit));
		alone.transform.GetChild(0).gameObject.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
		// Without a match the ball leaves the same barrel's Out at (-5, 1, 0), along its unturned
		// forward +z. With Life 1, the barrel is expected to break into six Debris on the next
		// frame.
		Assert.Equal(new Vector3(-5, 1, 0), ball.transform.position);
		Assert.Equal(new Vector3(0, 0, 5), ball.rigidbody.velocity);
		Host.Frame();
		Assert.True(alone == null);
		Assert.Equal(6, Tagged("Debris").Length);
		Assert.NotNull(exit);
	}

	[Fact]
	public void LauncherTurnsTowardThePointerWhenGrabbed()
	{
		MakeCamera();
		GameObject launcher = Make("Launcher");
		launcher.layer = 8;
		launcher.AddComponent<BoxCollider>();
		launcher.AddComponent<Rotable>();
		Input.SetMouse(new Vector3(600, 300, 0), true);
		// Holding the mouse alone is expected not to turn the launcher; 100 OnMouseDrag frames
		// turn its forward to +x.
		Run(0.1f);
		Assert.Equal(new Vector3(0, 0, 1), launcher.transform.forward);
		for (int i = 0; i < 100; i++)
		{
			launcher.SendMessage("OnMouseDrag");
			Host.Frame();
		}
		Assert.True(launcher.transform.forward.x > 0.99f);
		// A touch beginning at (100, 100) is expected not to grab the launcher. One beginning at
		// (400, 300) turns it toward +y and sets Touched until the touches end.
		Input.SetTouches(new Touch { position = new Vector2(100, 100), phase = TouchPhase.Began });
		Host.Frame();
		Input.SetTouches(new Touch { position = new Vector2(400, 500), phase = TouchPhase.Moved });
		Run(1);
		Assert.True(launcher.transform.forward.x > 0.99f);
		Input.SetTouches();
		Host.Frame();
		Input.SetTouches(new Touch { position = new Vector2(400, 300), phase = TouchPhase.Began });
		Host.Frame();
		Input.SetTouches(new Touch { position = new Vector2(400, 500), phase = TouchPhase.Moved });
		Run(2);
		Assert.True(launcher.transform.forward.y > 0.99f);
		Assert.True(launcher.GetComponent<Rotable>().Touched);
		Input.SetTouches();
		Host.Frame();
		Assert.False(launcher.GetComponent<Rotable>().Touched);
	}

	[Fact]
	public void CameraDragsKeepsMomentumAndLeavesGrabbedLaunchers()
	{
		Make("Hand", "Hand").AddComponent<Hand>();
		GameObject camera = MakeCamera();
		camera.AddComponent<Rigidbody>().useGravity = false;
		MoveCamera move = camera.AddComponent<MoveCamera>();
		move.X = true;
		move.MaxX = 100;
		move.MinX = -100;
		GameObject launcher = Make("Launcher");
		launcher.layer = 8;
		launcher.AddComponent<BoxCollider>();
		// A drag from x 400 to 580 is expected to leave the camera still, since it starts over the
		// launcher on layer 8.
		for (int x = 400; x < 600; x += 20)
		{
			Input.SetMouse(new Vector3(x, 300, 0), true);
			Host.Frame();
		}
		Assert.False(move.dragok);
		Assert.Equal(Vector3.zero, camera.rigidbody.velocity);
		Input.SetMouse(new Vector3(600, 300, 0), false);
		Host.Frame();
		// A drag from 100 to 280 moves the camera, with velocity x below -1, against the pointer's
		// motion. After release it keeps a smaller speed of the same sign and stops within a
		// second.
		for (int x = 100; x < 300; x += 20)
		{
			Input.SetMouse(new Vector3(x, 300, 0), true);
			Host.Frame();
		}
		Assert.True(move.dragok);
		float speed = camera.rigidbody.velocity.x;
		Assert.True(speed < -1);
		Assert.True(camera.transform.position.x < 0);
		Input.SetMouse(new Vector3(300, 300, 0), false);
		Host.Frame();
		Assert.False(move.dragok);
		Assert.True(camera.rigidbody.velocity.x < 0 && camera.rigidbody.velocity.x > speed);
		Run(1);
		Assert.Equal(Vector3.zero, camera.rigidbody.velocity);
	}

	[Fact]
	public void PropsMoveOnTheirOwn()
	{
		GameObject trap = Make("Trap");
		GameObject left = Make("PorteGauche", "Untagged", trap);
		GameObject right = Make("PorteDroite", "Untagged", trap);
		trap.transform.rotation = Quaternion.Euler(0, 90, 0);
		trap.AddComponent<Trap>().Open = true;
		WoodCross cross = Make("Cross").AddComponent<WoodCross>();
		cross.speed = 45;
		cross.Way = -1;
		GameObject wind = Make("Wind");
		GameObject blade = Make("Blade", "Untagged", wind);
		WindMove windMove = wind.AddComponent<WindMove>();
		windMove.TimeBetweenChangeAngle = 1;
		windMove.Speed = 0.2f;
		GameObject mover = Make("Mover");
		mover.transform.position = new Vector3(100, 0, 0);
		mover.AddComponent<Rigidbody>().useGravity = false;
		RandomMove random = mover.AddComponent<RandomMove>();
		random.particle = Particle;
		random.XMax = random.YMax = random.ZMax = 10;
		random.XMin = random.YMin = random.ZMin = -10;
		random.speed = 10;
		// The flags gather over 200 frames. The blade must reach both 5 and 355 degrees about z,
		// and the mover, starting at x 100 beyond XMax 10, must never move toward +x.
		bool swungLeft = false, swungRight = false, inward = true;
		for (int i = 0; i < 200; i++)
		{
			Host.Frame();
			float z = blade.transform.rotation.eulerAngles.z;
			swungRight |= z > 4.9f && z < 5.1f;
			swungLeft |= z > 354.9f && z < 355.1f;
			inward &= mover.rigidbody.velocity.x <= 0;
		}
		Assert.True(swungLeft && swungRight && inward);
		// The open trap's doors are expected at 90 and 270 degrees about z and the cross at 180.
		// The mover carries a Particle copy as its first child, and once the trap is closed the
		// left door returns to 0.
		Assert.Equal(90, left.transform.localRotation.eulerAngles.z, 0);
		Assert.Equal(270, right.transform.localRotation.eulerAngles.z, 0);
		Assert.Equal(180, cross.transform.rotation.eulerAngles.z, 0);
		Assert.Equal("Particle(Clone)", mover.transform.GetChild(0).name);
		trap.GetComponent<Trap>().Open = false;
		Run(2);
		Assert.Equal(0, left.transform.localRotation.eulerAngles.z, 0);
	}

	[Fact]
	public void HardHitsPlayASoundAndAParticleUpToMaxFX()
	{
		MakeManager();
		MakeCamera();
		CollisionFX fx = Make("Crate").AddComponent<CollisionFX>();
		fx.particle = Particle;
		fx.sound = Clip;
		fx.MinMagnitude = 2;
		fx.MinVolume = 0.4f;
		fx.MaxFX = 2;
		fx.VolumeDiminutionRatio = 10;
		// Hits below MinMagnitude 2 play nothing. A hit of 3 is expected at volume 0.3 with the
		// particle at the contact point, and one of 9 at 0.4. With MaxFX 2 a third hard hit adds
		// nothing, and the sounds are gone after a second.
		fx.gameObject.SendMessage("OnCollisionEnter", new Collision(new Vector3(1, 0, 0), Vector3.zero));
		Assert.Empty(Tagged("AudioSource"));
		fx.gameObject.SendMessage("OnCollisionEnter", new Collision(new Vector3(3, 0, 0), new Vector3(1, 2, 0)));
		Assert.Equal(0.3f, Tagged("AudioSource")[0].GetComponent<AudioSource>().volume, 3);
		Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("Particle(Clone)").transform.position);
		fx.gameObject.SendMessage("OnCollisionEnter", new Collision(new Vector3(9, 0, 0), Vector3.zero));
		Assert.Equal(0.4f, Tagged("AudioSource")[1].GetComponent<AudioSource>().volume, 3);
		fx.gameObject.SendMessage("OnCollisionEnter", new Collision(new Vector3(9, 0, 0), Vector3.zero));
		Assert.Equal(2, Tagged("AudioSource").Length);
		Run(1);
		Assert.Empty(Tagged("AudioSource"));
	}

	[Fact]
	public void SorterKeepsTheBallsInsideAndWhenTheFirstCame()
	{
		GameObject sorter = Make("Sorter");
		AcornSorter balls = sorter.AddComponent<AcornSorter>();
		GameObject trigger = Make("Trigger", "Untagged", sorter);
		trigger.AddComponent<TriggerSort>();
		GameObject acorn = MakeBall("Acorn");
		Collider first = Spawn(acorn, Vector3.zero).GetComponent<Collider>(), second = Spawn(acorn, Vector3.zero).GetComponent<Collider>();
		Run(0.5f);
		// The first ball enters at 0.5 seconds and the second at 1. Timer is expected at 0.5 and
		// the leaf is not counted; leaving removes only the ball that left.
		trigger.SendMessage("OnTriggerEnter", first);
		Run(0.5f);
		trigger.SendMessage("OnTriggerEnter", second);
		trigger.SendMessage("OnTriggerEnter", Make("Leaf").AddComponent<BoxCollider>());
		Assert.Equal(0.5f, balls.Timer, 3);
		Assert.Equal(2, balls.Balls.Count);
		trigger.SendMessage("OnTriggerExit", first);
		Assert.Same(second.gameObject, Assert.Single(balls.Balls));
	}

	[Fact]
	public void HintFadesAwayAfterTheFirstClickOnItsLink()
	{
		GameObject link = Make("Launcher");
		link.AddComponent<ActionOnClick>();
		GameObject hint = Make("Hint");
		hint.AddComponent<DestroyIfLinkedIsClicked>().Link = link;
		GUITexture picture = Make("Arrow", "Untagged", hint).AddComponent<GUITexture>();
		GUIText text = Make("Tip", "Untagged", hint).AddComponent<GUIText>();
		Run(0.5f);
		// The hint is expected half transparent before the click. 0.2 seconds after it, the
		// picture's alpha is 0.3 and the text's 0.6, and by 0.6 seconds the hint is destroyed.
		Assert.Equal(0.5f, picture.color.a);
		link.SendMessage("OnMouseUpAsButton");
		Run(0.2f);
		Assert.Equal(0.3f, picture.color.a, 3);
		Assert.Equal(0.6f, text.material.color.a, 3);
		Run(0.4f);
		Assert.True(hint == null);
	}
}
