/*
 * Drives the game's example scene through Session. Start and StartRun begin it from key and value
 * pairs taken as saved preferences, Type feeds host commands such as wait, send, enter, exit,
 * stay, axis, tilt, key and touches and returns the printed output, and Engine.Step runs a single
 * frame. PlayScene gathers the shared reads and the waiting helpers: Until steps frames until a
 * condition holds, and Spawned and Pick build on it to catch a piece as it comes up and to take a
 * pick-up on a known frame. PlayTests follows whole sequences of play, while PlayRulesTests checks
 * single thresholds those sequences rely on.
 */
using System;
using System.Linq;
using Prime31;
using SmoothMoves;
using UnityEngine;
using Xunit;
using static PlayScene;

/// <summary>What this file's tests read and wait for in the example's scene.</summary>
file static class PlayScene
{
	public static TheGame Game => TheGame.instance;
	public static Transform Ball => TheGame.instance.playerBall;
	/// <summary>
	/// BallLight's localScale.x is read throughout as the light's size; stuns, orbs and the slow
	/// dimming all show up there.
	/// </summary>
	public static Transform Light => Session.Object("BallLight").transform;
	public static bool Active(string name) => Session.Object(name).active;
	public static bool Playing(string source) => Session.Get<AudioSource>(source).isPlaying;

	/// <summary>Runs frames until the condition holds.</summary>
	public static void Until(Func<bool> done, float limit = 120)
	{
		// t counts 0.02 per frame, so the default limit of 120 gives up after about 6000 frames; a
		// condition that already holds runs no frame at all.
		for (float t = 0; !done(); t += 0.02f)
		{
			if (t > limit) throw new TimeoutException("the condition did not come about");
			Engine.Step();
		}
	}

	/// <summary>The first piece of that name to come up under the formation handler, the frame it comes up.</summary>
	public static Transform Spawned(string name)
	{
		Transform piece = null;
		// The lambda assigns piece while it tests it, so the Transform returned is the one found
		// on the frame the loop stops; the handler's children are walked by index through its
		// Transform.
		Until(() => (piece = GameObject.Find("FormationHandler(Clone)").transform.Cast<Transform>().FirstOrDefault(c => c.name == name)) != null);
		return piece;
	}

	/// <summary>Enters the pick-up, just after a point tick so that none falls on the frame it is taken
	/// (the 13th), and returns the points and light before that frame.</summary>
	public static (int points, float light) Pick(string name)
	{
		int points = Game.gamePoints;
		Until(() => Game.gamePoints != points);
		Session.Type("enter " + name);
		Engine.Run(0.24f);
		// Read after the Run's 12 frames and before the final Step, so the callers' differences,
		// such as points + 10 or light + 1 / 1.1, measure the pick-up alone.
		var before = (Game.gamePoints, Light.localScale.x);
		Engine.Step();
		return before;
	}
}

/// <summary>The start and the run, each played through the example's scene and typed commands.</summary>
public class PlayTests
{
	[Fact]
	public void StartLoadsTheSavedProgressStartsThePluginsFillsThePoolsAndDressesKidAndBall()
	{
		// Each key is followed by the integer saved under it before the scene starts.
		Session.Start("Coins", 1234, "Candy2_3", 1, "gameOrbs", 7, "gamePoints", 500, "distanceTraveled", 40,
			"head", 3, "torso", 3, "legs", 3, "NinjaHead", 1, "RobotHead", 1);
		var output = Session.Type("wait 1");
		var data = DataManager.instance;

		Assert.Equal(1234, Game.totalCoins);
		Assert.Equal("1,234", Session.Get<UILabel>("StoreCoins").text);
		// All 20 candy keys are present, and a candy never saved reads 0.
		Assert.Equal(20, data.candies.Count);
		Assert.Equal(1, data.candies["Candy2_3"]);
		Assert.Equal(0, data.candies["Candy1_1"]);
		// The saved gameOrbs, gamePoints and distanceTraveled become the high scores: 7, 500 and
		// 40.
		Assert.Equal((7, 500, 40), (data.highGameOrbs, data.highGameCoins, data.highDistanceTraveled));
		Assert.Contains("GameCenter: local player signed in", output);
		Assert.Contains("Flurry: session started", output);
		// The whole ninja set is worn again, and Game Center's answer reached DataManager.
		Assert.Equal(new[] { "tt_ninja" }, data.completedAchievements);

		var pooled = ObjectPool.instance.transform.Cast<Transform>().ToList();
		// The pool is filled at start: 12 walls, 3 orbs named Coin, and the AtomBall parked there
		// inactive.
		Assert.Equal(12, pooled.Count(t => t.name == "Wall"));
		Assert.Equal(3, pooled.Count(t => t.name == "Coin"));
		Assert.Contains(pooled, t => t.name == "AtomBall" && !t.gameObject.active);

		Assert.Equal(ItemInfo.State.equipped, Session.Get<ItemInfo>("NinjaHead").state);
		Assert.Equal(ItemInfo.State.purchased, Session.Get<ItemInfo>("RobotHead").state);
		// An item with no saved key stays unpurchased.
		Assert.Equal(ItemInfo.State.unpurchased, Session.Get<ItemInfo>("PoliceTorso").state);
		Assert.Equal("PieceManager", Session.Object("PoliceHead").transform.parent.name);
		foreach (var kid in new[] { "ShopKid", "BallAnimation" })
		{
			var bones = Session.Get<BoneAnimation>(kid).boneTextures;
			Assert.Equal(new[] { "Costume13", "Costume18", "Costume25", "Costume31", "Costume36" },
				new[] { "head", "body", "leg_R", "hair_l", "backpack" }.Select(b => bones[b].replaceTexture.name));
		}

		// The name is passed as the failure message, so a screen left showing is named.
		Assert.All(new[] { "Store", "PauseScreen", "ExitScreen", "ComicIntro", "ButtonsOverlay", "GameHUD", "OptionsMenu",
			"MusicVolumeGrid", "CandyGrid1", "EndGameScreen" }, s => Assert.False(Active(s), s));
		Assert.True(Active("MainMenu") && Active("IntroScreen"));
		Assert.True(Playing("introMusic"));
		Assert.False(Playing("menuMusic"));
	}

	[Fact]
	public void TheTitleWaitsForTheIntroMusicThenBringsTheBatsTheMenuMusicAndTheSavedVolumes()
	{
		Session.Start("MusicVolumeGrid", 4, "SFXVolumeGrid", 6);
		// Counted from RemoveIntro: at 1.8 s the intro music still plays and the bats wait; by 2.5
		// s the music has stopped, the bats fly and the intro screen has moved up to y 20.
		Session.Type("wait 1", "send TheGame RemoveIntro", "wait 1.8");
		Assert.True(Playing("introMusic"));
		Assert.False(Session.Get<ParticleSystem>("BatParticles").isPlaying);
		Assert.Equal(Vector3.zero, Session.Object("IntroScreen").transform.localPosition);

		Session.Type("wait 0.7");
		Assert.False(Playing("introMusic"));
		Assert.True(Session.Get<ParticleSystem>("BatParticles").isPlaying);
		Assert.Equal(new Vector3(0, 20, 0), Session.Object("IntroScreen").transform.localPosition);
		Assert.Equal(4, Session.Get<UpgradeBars>("MusicVolumeGrid").upgradeValue);
		// With 4 saved, bar 4 is lit and bar 5 is not.
		Assert.Equal(("baron", "baroff"), (Session.Get<UISprite>("MusicBar4").spriteName, Session.Get<UISprite>("MusicBar5").spriteName));
		var sources = Session.Object("MusicManager").transform.Cast<Transform>().ToList();
		// Saved grid values are tenths of a volume: MusicVolumeGrid 4 gives 0.4 on sources tagged
		// Music, and SFXVolumeGrid 6 gives 0.6 on all the others, compared to 4 decimals.
		Assert.All(sources, s => Assert.Equal(s.tag == "Music" ? 0.4f : 0.6f, s.audio.volume, 4));
		Session.Type("wait 0.3");
		// Menu music starts between 2.5 and 2.8 s after RemoveIntro.
		Assert.True(Playing("menuMusic"));

		// The bats still fly 0.4 s after RemoveBats and have stopped by 0.6 s.
		Session.Type("send TheGame RemoveBats", "wait 0.4");
		Assert.True(Session.Get<ParticleSystem>("BatParticles").isPlaying);
		Session.Type("wait 0.2");
		Assert.False(Session.Get<ParticleSystem>("BatParticles").isPlaying);
	}

	[Fact]
	public void TheFirstPlayShowsTheComicThenTheCameraComesBackAndTheRunStarts()
	{
		Session.Start();
		var camera = Session.Object("MainCamera").transform;
		var start = camera.position;
		// No IntroPlayed key is saved, so RunGame takes the first-play path through the comic.
		Session.Type("wait 1", "send TheGame RemoveIntro", "wait 3.5", "send TheGame RunGame", "wait 0.5");
		// PlayGame has just run: the comic, the camera on it, the intro saved as played.
		Assert.True(Active("ComicIntro"));
		Assert.Equal(1, PlayerPrefs.GetInt("IntroPlayed"));
		Assert.Equal(new Vector3(0.84107f, 13.53f, -52.32344f), camera.position);
		Assert.Equal(-12.2251f, Session.Object("Shade").transform.position.y, 4);
		Session.Type("wait 0.4");
		Assert.True(Playing("comicTrack"));
		Assert.False(Playing("menuMusic"));

		// Counted from RunGame: at 33.4 s the run has not begun, and at 33.6 s it has and the ball
		// is out.
		Session.Type("wait 32.5");
		Assert.False(Game.inGame);
		Assert.False(Active("GameHUD"));
		Session.Type("wait 0.2");
		Assert.True(Game.inGame);
		Assert.True(Ball.gameObject.active);
		Session.Type("wait 1");
		Assert.True(Active("GameHUD"));
		// Another second on, the HUD is up and the camera and Shade are back where they started,
		// to 3 decimals.
		Assert.Equal(0f, (camera.position - start).magnitude, 3);
		Assert.Equal(0f, Session.Object("Shade").transform.position.y, 3);
		Assert.True(Active("ComicIntro"));
		Session.Type("wait 1");
		Assert.False(Active("ComicIntro"));
	}

	[Fact]
	public void ARunScoresMeasuresTheFallSpeedsUpChangesZoneAndMovesFormationsAndBackgrounds()
	{
		Session.StartRun();
		Assert.True(Active("GameHUD") && Game.inGame);
		Assert.Same(Session.Object("AtomBall").transform, Ball);
		// The run's ball starts at (0, 8, 0) with no parent, out of the pool it sat in at start.
		Assert.Equal((new Vector3(0, 8, 0), null), (Ball.position, Ball.parent));
		Assert.All(Engine.SceneObjects.Where(g => g.name == "HitBox" || g.name == "WarpFloor"), g => Assert.False(g.active));
		Assert.Equal(0.5f, Session.Object("BG1").transform.position.y, 3);  // back where it started, whatever the menu moved, 5 frames up

		int points = Game.gamePoints;
		Session.Type("wait 1");
		// Ten points per second of run: 50 frames add 10.
		Assert.Equal(points + 10, Game.gamePoints);
		Assert.Equal(Game.gamePoints.ToString(), Session.Get<UILabel>("HudDistance").text);

		// Obstacles come up from the pool under the handler, rise with the game speed and go back above 12.
		var wall = Spawned("Wall");
		Assert.Equal(-16f, wall.position.y, 3);
		Assert.Equal("Zone1", wall.renderer.material.mainTexture.name);
		Session.Type("wait 1");
		// One second is 50 frames, and the wall rises by gameSpeed each frame, so a speed of 0.1
		// would lift it 5 units.
		Assert.Equal(-16f + 50 * Game.gameSpeed, wall.position.y, 3);
		var background = GameObject.Find("BackgroundFormationHandler(Clone)").transform.Cast<Transform>().ToList();
		Assert.Equal(new[] { "Bookshelf", "WallBreak", "Windows" }, background.Select(t => t.name));
		Assert.All(background.Select(t => t.GetComponent<BoneAnimation>().clip).Zip(new[] { "bookshelve", "breakout", "window" }),
			p => Assert.Matches("^" + p.Second + "[12]$", p.First));

		// Distance counts the fall: the ball drops only through a portal, from y 8 to PortalB.
		Transform portalB = null;
		// The ?. and Transform's bool conversion keep the condition false until a PortalB exists,
		// and then until it has risen above y -10.
		Until(() => (portalB = GameObject.Find("PortalB")?.transform) && portalB.position.y > -10);
		float drop = 8 - portalB.position.y;
		Assert.Equal(0f, Game.distanceTraveled);
		Session.Type("enter PortalA", "exit PortalA", "exit PortalB", "wait 0.1");
		Assert.Equal(drop, Game.distanceTraveled, 3);

		Until(() => wall.position.y > 12);
		Assert.False(wall.gameObject.active);
		Assert.Same(ObjectPool.instance.transform, wall.parent);

		Until(() => Game.gameSpeed > 0.1f);
		Assert.Equal(0.101f, Game.gameSpeed, 5);
		Assert.Equal(1.01f, Game.speedIncreasePercentage, 4);

		// A wrap puts the panel under the other one.
		var (bg1, bg2) = (Session.Object("BG1").transform, Session.Object("BG2").transform);
		float y1 = bg1.position.y;
		// The condition both tests and updates: while BG1 keeps rising, y1 takes its new height,
		// so the loop stops on the first frame it drops (the wrap) or gives up once it climbs past
		// 100; after the wrap BG2 sits about 20 above BG1.
		Until(() => bg1.position.y < y1 || (y1 = bg1.position.y) > 100);
		Assert.InRange(bg2.position.y - bg1.position.y, 19.85f, 20.05f);

		Until(() => Game.curZone == 1);
		// By the second zone, curZone 1, the speed has reached 0.106; backgrounds and the walls
		// under the handler take the Zone2 texture, and the background handler is emptied.
		Assert.Equal(0.106f, Game.gameSpeed, 5);
		Assert.True(Playing("gongSound"));
		Assert.True(Session.Get<ParticleSystem>("FlashParticles").isPlaying);
		Assert.All(new[] { bg1, bg2 }, b => Assert.Equal("Zone2", b.renderer.material.mainTexture.name));
		var handler = GameObject.Find("FormationHandler(Clone)").transform.Cast<Transform>();
		Assert.All(handler.Where(t => t.name == "Wall"), w => Assert.Equal("Zone2", w.renderer.material.mainTexture.name));
		Assert.Equal(0, GameObject.Find("BackgroundFormationHandler(Clone)").transform.childCount);
	}

	[Fact]
	public void TheBallSteersByKeyboardTiltOrButtonsFacesItsWayAndJumpsAfterLandingOnAWall()
	{
		Session.StartRun();
		var control = Ball.GetComponent<BallControl>();
		var body = Ball.rigidbody;
		(float, float, bool) Moving() => (body.velocity.x, Ball.localScale.x, control.facingRight);

		// Speed is 5 times the keyboard axis, so -1 gives -5 and 0.5 gives 2.5; a localScale.x of
		// 1 faces left and -1 faces right.
		Session.Type("axis -1", "wait 0.02");
		Assert.Equal((-5f, 1f, false), Moving());
		Session.Type("axis 0.5", "wait 0.02");
		Assert.Equal((2.5f, -1f, true), Moving());

		// Tilt steers against its sign: 0.1 gives -0.5, and -0.5 gives 5, the full button speed.
		Session.Type("axis 0", "tilt 0.1", "wait 0.02");
		Assert.Equal((-0.5f, 1f, false), Moving());
		Session.Type("tilt -0.5", "wait 0.02");
		Assert.Equal((5f, -1f, true), Moving());

		Session.Type("send TheGame SetButtons", "send TheGame LeftPressed", "wait 0.02");
		Assert.Equal((-5f, 1f, false), Moving());
		Session.Type("send TheGame RightPressed", "wait 0.02");
		Assert.Equal((5f, -1f, true), Moving());
		// Releasing the buttons stops the ball but keeps its last facing.
		Session.Type("send TheGame Unpress", "wait 0.02");
		Assert.Equal((0f, -1f, true), Moving());

		// No jump in the air; a landing readies one, and a jump takes it.
		Session.Type("send TheGame JumpPressed");
		// Still in the air, JumpPressed leaves the vertical speed at 0.
		Assert.Equal(0f, body.velocity.y);
		Spawned("Wall");
		Session.Type("enter Wall");
		Assert.True(control.readyForJump);
		Assert.True(Playing("playerLands"));
		Session.Type("send TheGame JumpPressed");
		Assert.Equal((10f, false), (body.velocity.y, control.readyForJump));

		// Space and W jump as well, each after leaving and landing on the wall again to ready the
		// next jump.
		foreach (var jump in new[] { "key space", "key w" })
		{
			Session.Type("exit Wall", "enter Wall");
			Assert.True(control.readyForJump);
			Session.Type(jump);
			Assert.Equal(("jump", false), (Session.Get<BoneAnimation>("BallAnimation").clip, control.readyForJump));
		}

		// A touch jumps only with tilt steering.
		Session.Type("enter Wall", "touches 1", "wait 0.1");
		Assert.True(control.readyForJump);
		Session.Type("send TheGame SetTilt", "wait 0.02");
		Assert.False(control.readyForJump);
		Assert.Equal("jump", Session.Get<BoneAnimation>("BallAnimation").clip);
	}

	[Fact]
	public void AnOrbGrowsTheLightACandyIsRecordedAndSavedSlowMotionSlowsTime()
	{
		Session.StartRun();
		Spawned("Coin");
		var (points, light) = Pick("Coin");
		Assert.Equal(points + 10, Game.gamePoints);
		Assert.Equal(1, Game.gameOrbs);
		Assert.Equal("1", Session.Get<UILabel>("HudCoins").text);
		Assert.Equal(Game.gamePoints.ToString(), Session.Get<UILabel>("HudDistance").text);
		// The light grows by 1 / 1.1, about 0.909, on top of its size just before the pick-up.
		Assert.Equal(light + 1 / 1.1f, Light.localScale.x, 4);
		// Find sees only active objects, so the orb taken is no longer active under that name.
		Assert.False(GameObject.Find("Coin"));

		var candy = Spawned("Candy").GetComponent<Collect>();
		// Session.Private reads the candy's private fields, so the test follows whatever key and
		// points it carries.
		string saveName = (string)Session.Private(candy, "saveName");
		int candyPoints = (int)Session.Private(candy, "points");
		Assert.Equal(0, PlayerPrefs.GetInt(saveName));
		(points, _) = Pick("Candy");
		Assert.Equal(points + candyPoints, Game.gamePoints);
		Assert.Equal(new[] { saveName }, Game.newCandies);
		Assert.Equal(1, DataManager.instance.candies[saveName]);
		// The candy count is already written to PlayerPrefs right after the pick-up, before the
		// run ends.
		Assert.Equal(1, PlayerPrefs.GetInt(saveName));
		Assert.True(Playing("collectCandy"));

		Spawned("SlowMotion");
		Pick("SlowMotion");
		Assert.Equal(0.5f, Time.timeScale);
		Session.Type("wait 5.9");  // 2.95 s of game time
		Assert.Equal(0.5f, Time.timeScale);
		// 6.1 s at half speed is 3.05 s of game time, so slow motion ends between 2.95 and 3.05
		// game seconds.
		Session.Type("wait 0.2");
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// False when no active object has that name; otherwise the private isDangerous of its T
	/// component.
	/// </summary>
	static bool Dangerous<T>(string name) where T : Component =>
		GameObject.Find(name) is var g && g && (bool)Session.Private(g.GetComponent<T>(), "isDangerous");

	[Fact]
	public void EachHazardStunsTheBallOnceThenItFlashesInvincibleWhileTheLightDimsAndFlickers()
	{
		Session.StartRun();
		// 50 frames, one second of run, each sampled for the light's size.
		var light = Enumerable.Range(0, 50).Select(i => { Engine.Step(); return Light.localScale.x; }).ToList();
		Assert.Contains(light, x => x > 15.1f && x < 15.3f);  // a flicker up and back
		Assert.Contains(light, x => Math.Abs(x - 14.9f) < 1e-4);  // dimmed after a second

		// The hazard, when it can strike once it is up, what sets it off, the hit, the sound it makes.
		var hazards = new (string name, Func<bool> ready, string[] setup, string hit, string sound)[]
		{
			("FloatGhost", () => Dangerous<FloatGhost>("FloatGhost"), new string[0], "stay FloatGhost", "floatyGhost"),
			("PopUpGhost", () => true, new string[0], "enter PopUpGhostTrigger", "popUpGhostLaugh"),
			("StunSpot", () => true, new string[0], "enter StunSpot", "scaredSound"),
			("ElectricGauntlet", () => GameObject.Find("Lightning2").collider.enabled, new string[0], "enter Lightning2", "electricitySound"),
			("ZombieArm", () => true, new[] { "wait 0.1", "enter ZombieArm", "wait 1.1" }, "enter ZombieHand", "zombieSwipe"),
			("Skeleton", () => Dangerous<SkeletonEnemy>("Skeleton"), new string[0], "stay Skeleton", "scaredSound"),
			("SawBlade", () => true, new[] { "enter SawBladeTrigger", "wait 0.02" }, "enter SawBlade", "sawSound"),
			("Bat", () => true, new[] { "enter BatTrigger" }, "enter Bat", "batSounds"),
			("Ghost", () => true, new[] { "enter GhostTrigger" }, "enter Ghost", "ghostLong"),
		};
		// Each hazard gets one hit, which takes exactly 2 from the light (14.9 to 12.9, say), and
		// a second hit straight after, which leaves it at 12.9 while the ball is invincible.
		foreach (var (name, ready, setup, hit, sound) in hazards)
		{
			// A stun takes 2 of the light, which also dims by 0.1 a second: a new run when it gets low.
			if (Light.localScale.x < 10) Session.StartRun();
			Until(() => GameObject.Find(name) && ready());
			Session.Type("wait 0.02");
			Session.Type(setup);
			float before = Light.localScale.x;
			Session.Type(hit);
			Assert.Equal(before - 2, Light.localScale.x, 4);
			Assert.True(Playing("scaredSound") && Playing(sound), name);
			Session.Type(hit);
			Assert.Equal(before - 2, Light.localScale.x, 4);

			// 101 frames, just over 2 s: the ball's renderer must blink off at least once and be
			// back on at the end.
			var shown = Enumerable.Range(0, 101).Select(i => { Engine.Step(); return Session.Get<Renderer>("BallAnimation").enabled; }).ToList();
			Assert.Contains(false, shown);
			Assert.True(shown.Last(), name);
		}

		// A float ghost whose dash is over stays harmless when the ball passes through it.
		Session.StartRun();
		// Wait for a dash to start and then to end, before passing through the ghost.
		Until(() => Dangerous<FloatGhost>("FloatGhost"));
		Until(() => !Dangerous<FloatGhost>("FloatGhost"));
		Session.Type("stay FloatGhost", "exit FloatGhost");
		Assert.False(Dangerous<FloatGhost>("FloatGhost"));

		// Each bat on the left turns to fly right, a pooled one on its next pass too.
		var bats = new System.Collections.Generic.HashSet<GameObject>();
		// HashSet.Add gives false for a bat already seen, so the loop ends when a pooled bat comes
		// back, each pass having checked that the bat faces right (localScale.x below 0).
		for (bool again = false; !again; )
		{
			var bat = Session.WaitFor("Bat");
			Session.Type("wait 0.02", "enter BatTrigger");
			Assert.True(bat.transform.localScale.x < 0);
			again = !bats.Add(bat);
			Until(() => !bat.active);
		}
	}

	[Fact]
	public void LeverOpensTheTrapDoorsTheFloorFallsPortalsTeleportTheSpringPushesTheWarpLifts()
	{
		Session.StartRun();
		var body = Ball.rigidbody;
		Transform portalB = null;
		Until(() => (portalB = GameObject.Find("PortalB")?.transform) && portalB.position.y > -10);
		Session.Type("enter PortalA");
		// Entering PortalA puts the ball one unit right of PortalB at its height, with z 0 and a
		// horizontal speed of 3; the way back puts it one unit left of PortalA with -3.
		Assert.Equal(new Vector3(portalB.position.x + 1, portalB.position.y, 0), Ball.position);
		Assert.Equal(3f, body.velocity.x);
		Assert.False(portalB.GetComponent<Teleport>().isActive);
		Assert.True(Playing("teleportSound"));
		Session.Type("enter PortalB");  // disarmed: the ball stays
		Assert.Equal(portalB.position.x + 1, Ball.position.x);
		Session.Type("exit PortalA", "enter PortalB");  // still inside it: leaving the other portal does not re-arm it
		Assert.Equal(portalB.position.x + 1, Ball.position.x);
		Session.Type("exit PortalB", "enter PortalB");
		var portalA = GameObject.Find("PortalA").transform;
		Assert.Equal(new Vector3(portalA.position.x - 1, portalA.position.y, 0), Ball.position);
		Assert.Equal(-3f, body.velocity.x);

		// The warp lifts the ball to (0, 10, 0).
		Session.Type("enter Warp");
		Assert.Equal(new Vector3(0, 10, 0), Ball.position);

		Until(() => GameObject.Find("Lever"));
		Session.Type("wait 0.02", "enter Lever");
		Assert.Equal("pull", GameObject.Find("Lever").GetComponent<BoneAnimation>().clip);
		Assert.True(Playing("switchFlip") && Playing("trapDoorOpen"));
		foreach (var door in new[] { "TrapDoorLeft", "TrapDoorRight" })
		{
			Assert.Equal("open", GameObject.Find(door).GetComponent<BoneAnimation>().clip);
			Assert.False(GameObject.Find(door + "Floor").collider.enabled);
		}

		Until(() => GameObject.Find("FallingFloor"));
		// Once entered, the floor gives way after about 1 s: at 0.98 s the piece still plays its
		// animation and is held kinematic, and by 1.02 s it falls with gravity as a trigger.
		Session.Type("wait 0.02", "enter FallingFloor", "wait 0.98");
		var piece = GameObject.Find("FallingPiece");
		Assert.True(piece.animation.isPlaying && Playing("creakAndFall"));
		Assert.Equal((true, false, false), (piece.rigidbody.isKinematic, piece.rigidbody.useGravity, piece.collider.isTrigger));
		Session.Type("wait 0.04");
		Assert.Equal((false, true, true), (piece.rigidbody.isKinematic, piece.rigidbody.useGravity, piece.collider.isTrigger));

		// After a jump from a wall, the spring leaves the ball moving at 8 across and 10 up.
		Session.Type("enter Wall", "send TheGame JumpPressed", "enter Spring");
		Assert.Equal(new Vector3(8, 10, 0), body.velocity);
	}

	[Fact]
	public void LeavingTheBandEndsTheRunAndTheEndScreenAddsTheCoinsSavesTheBestAndReportsTheScores()
	{
		Session.StartRun("Coins", 100, "gamePoints", 5, "Candy1_1", 1, "Candy1_2", 1, "Candy1_3", 1, "Candy1_4", 1);
		Until(() => GameObject.Find("PortalA"));
		float drop = 8 - GameObject.Find("PortalA").transform.position.y;
		Session.Type("enter PortalB", "exit PortalB", "exit PortalA");  // down to PortalA, inside the band
		Pick("Coin");
		Assert.True(Ball.gameObject.active);
		Assert.Equal(drop, Game.distanceTraveled, 3);

		// Waits for that pair of portals to leave and the next pair to come up.
		Until(() => !GameObject.Find("PortalA"));
		Until(() => GameObject.Find("PortalA"));
		Session.Type("enter PortalA", "wait 0.02");  // the next portals' PortalB is still below the band's -12
		Assert.False(Ball.gameObject.active);
		Assert.True(Session.Get<ParticleSystem>("DeathParticles").isPlaying);
		Assert.True(Playing("evilLaugh"));
		Assert.False(Active("GameHUD"));
		int points = Game.gamePoints;
		// 1.9 s after the death no points have been added, the end screen is not yet up and the
		// coins are not yet saved.
		Session.Type("wait 1.9");
		Assert.Equal(points, Game.gamePoints);
		Assert.False(Active("EndGameScreen"));
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));

		var output = Session.Type("wait 0.2");
		Assert.True(Active("EndGameScreen"));
		Assert.False(Game.inGame);
		// One coin plus one for every full 25 points: 260 points would give 1 + 10 = 11 coins and
		// a total of 111.
		int coins = 1 + (int)(points / 25f);
		Assert.Equal((coins, 100 + coins, 100 + coins), (Game.gameCoins, Game.totalCoins, PlayerPrefs.GetInt("Coins")));
		Assert.Equal((100 + coins).ToString(), Session.Get<UILabel>("StoreCoins").text);
		// A saved best is replaced only where the run beat it: nothing was saved for orbs or
		// distance, and the saved 5 points lose to the run's.
		Assert.Equal((1, points, (int)drop), (PlayerPrefs.GetInt("gameOrbs"), PlayerPrefs.GetInt("gamePoints"), PlayerPrefs.GetInt("distanceTraveled")));
		Assert.Equal(new[] { ("TT_Score", (long)points), ("TT_Distance", (long)(int)drop), ("TT_Orbs", 1L) }, GameCenterBinding.reportedScores);
		// The Flurry text joins its parts with no space before Distance and Game Points.
		Assert.Contains($"Flurry: event Player died: Orbs: 1Distance: {Game.distanceTraveled}Game Points: {points} (timed)", output);

		// The menu's check reports nothing again.
		Session.Type("send TheGame QuitGame", "wait 0.6");
		Assert.Equal(new[] { ("tt_candy1", 100f) }, GameCenterBinding.reportedAchievements);
	}
}

/// <summary>The rules the tests above rest on, where the scripts branch.</summary>
public class PlayRulesTests
{
	/// <summary>
	/// Sets x and y together and keeps z, since the light's size is read from x and checked on
	/// both.
	/// </summary>
	static void SetLight(float x) => Light.localScale = new Vector3(x, x, Light.localScale.z);

	[Fact]
	public void AStunWithTheLightAt1Point5OrLessEndsTheRunEvenWhileInvincible()
	{
		Session.StartRun();
		var ball = Ball.gameObject;
		SetLight(1.6f);
		Session.Type("send AtomBall Stun");  // too little light to shrink: it stays
		Assert.True(ball.active);
		Assert.Equal(1.6f, Light.localScale.x);
		Assert.True(Session.Get<AudioSource>("scaredSound").isPlaying);

		// 1.5 itself is low enough to end the run: the ball goes off and the light is reset to 15
		// on all three axes.
		SetLight(1.5f);
		Session.Type("send AtomBall Stun");
		Assert.False(ball.active);
		Assert.Equal(new Vector3(15, 15, 15), Light.localScale);
		Assert.True(Session.Get<ParticleSystem>("DeathParticles").isPlaying);
		// Just past the 2 s before the end screen comes up.
		Session.Type("wait 2.02");
		Assert.True(Session.Object("EndGameScreen").active);
	}

	[Theory]
	[InlineData(2f, 5f)]      // at 2 or less a fixed 3 is added
	[InlineData(2.5f, 3f)]    // above, the increase given
	public void TheLightGrowsByTheIncreaseOrBy3WhenNearlyOut(float light, float grown)
	{
		Session.StartRun();
		SetLight(light);
		// The argument is sent as 0.5; both x and y are checked, so the light grows evenly.
		Session.Type("send AtomBall IncreaseLightSize 0.5");
		Assert.Equal((grown, grown), (Light.localScale.x, Light.localScale.y));
	}

	[Fact]
	public void ZonesStopChangingAtTheSixth()
	{
		Session.StartRun();
		// Five changes from the first zone reach the last, curZone 5, whose texture is Zone6.
		for (int i = 0; i < 5; i++) Session.Type("send TheGame ChangeZones");
		Assert.Equal(5, TheGame.instance.curZone);
		Assert.Equal("Zone6", Session.Object("BG1").renderer.material.mainTexture.name);

		// A sixth change, a second later, neither moves the zone nor sounds the gong.
		Session.Type("wait 1.1", "send TheGame ChangeZones");
		Assert.Equal(5, TheGame.instance.curZone);
		Assert.False(Session.Get<AudioSource>("gongSound").isPlaying);
		Session.Type("wait 4");  // the next formations come from the last zone's list
		var walls = GameObject.Find("FormationHandler(Clone)").transform.Cast<Transform>().Where(t => t.name == "Wall").ToList();
		Assert.NotEmpty(walls);
		Assert.All(walls, w => Assert.Equal("Zone6", w.renderer.material.mainTexture.name));
		// Debug.LogError adds to Engine.ErrorCount, as does a SendMessage nothing receives, so 0
		// means nothing in this test logged an error.
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void SavingTheScoresKeepsEachBest()
	{
		Session.StartRun("gameOrbs", 50, "gamePoints", 3, "distanceTraveled", 300);
		// After 1 s the run's points pass the saved 3 and replace them, while the saved 50 orbs
		// and 300 distance beat the run's and stay.
		Session.Type("wait 1", "send DataManager SaveHighScores");
		Assert.True(TheGame.instance.gamePoints > 3);
		Assert.Equal(TheGame.instance.gamePoints, PlayerPrefs.GetInt("gamePoints"));
		Assert.Equal(50, PlayerPrefs.GetInt("gameOrbs"));
		Assert.Equal(300, PlayerPrefs.GetInt("distanceTraveled"));
	}
}
