// The scene that the engine would load: every object, component and serialized field the game's
// scripts look up, with blank placeholder art and sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using SmoothMoves;

public static class Scene
{
	/// <summary>
	/// Short names for the component types that many objects below share.
	/// </summary>
	static readonly Type BC = typeof(BoxCollider), R = typeof(Renderer), A = typeof(BoneAnimation),
		PS = typeof(ParticleSystem), TP = typeof(TweenPosition), Off = typeof(AutoTurnOff), L = typeof(UILabel);

	/// <summary>Sets serialized fields by name, private ones too, as the engine's loader does, on a
	/// component or on whichever component of an object (or of the scene's object of that name) has the
	/// field. A GameObject, or the name of one in the scene, given for a component field gives its component.</summary>
	public static T Set<T>(T target, params object[] pairs)
	{
		for (int i = 0; i < pairs.Length; i += 2)
		{
			// A string target is looked up by name again for each pair, and each pair is a field
			// name followed by its value.
			object o = target is string name ? GameObject.Find(name) : target, v = pairs[i + 1];
			FieldInfo f = null;
			// Each component's class chain is walked one declared level at a time, so private
			// fields of base classes are found; the first component whose chain has the field wins
			// and becomes the object written to.
			foreach (var c in o is GameObject g ? g.GetComponents<Component>() : new[] { o })
				for (var t = c.GetType(); f == null && t != null; t = t.BaseType)
					if ((f = t.GetField((string)pairs[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) != null) o = c;
			if (f == null) throw new MissingFieldException(target + "." + pairs[i]);
			// Conversions run in order: a string for a non-string field names an object, a string
			// array for a GameObject array names several, and an object given for a component
			// field is swapped for its first component of that type, which throws if there is
			// none.
			if (v is string s && f.FieldType != typeof(string)) v = GameObject.Find(s);
			if (v is string[] names && f.FieldType == typeof(GameObject[])) v = names.Select(GameObject.Find).ToArray();
			if (v is GameObject go && typeof(Component).IsAssignableFrom(f.FieldType))
				v = go.GetComponents<Component>().First(f.FieldType.IsInstanceOfType);
			// Numbers are cast to a primitive field's type, so an int literal suits a float field;
			// a string never reaches this step for a numeric field, because it was already taken
			// as an object name.
			if (v is IConvertible && f.FieldType.IsPrimitive) v = Convert.ChangeType(v, f.FieldType);
			f.SetValue(o, v);
		}
		// Returning the target lets calls nest, as in Set(Go(...)) below.
		return target;
	}

	/// <summary>An object with a tag (string), a local position (Vector3), components (Type) and
	/// children (GameObject), made before it so that they get their first messages first.</summary>
	static GameObject Go(string name, params object[] parts)
	{
		var go = new GameObject(name);
		// Sequences of GameObjects among the parts are flattened, so Select results can be passed
		// as children.
		foreach (var p in parts.SelectMany(p => p is IEnumerable<GameObject> e ? e.Cast<object>() : new[] { p }))
			if (p is string tag) go.tag = tag;
			else if (p is Vector3 v) go.transform.localPosition = v;
			else if (p is Type t) go.AddComponent(t);
			else if (p is GameObject child)
			{
				// The child's local position is read before parenting and written back after, so
				// the offset given when it was made stays relative to its new parent.
				var local = child.transform.localPosition;
				child.transform.parent = go.transform;
				child.transform.localPosition = local;
			}
		return go;
	}

	/// <summary>
	/// Takes the object and its children out of the scene list and marks them as assets, so the
	/// loop never sends them messages.
	/// </summary>
	static GameObject Prefab(GameObject go) { Engine.MakePrefab(go); return go; }
	static Vector3 V(float x, float y, float z = 0) => new Vector3(x, y, z);
	/// <summary>
	/// Textures named prefix1 to prefixn; for example, Tex("Zone", 6) gives Zone1 to Zone6.
	/// </summary>
	static Texture[] Tex(string prefix, int n) => Enumerable.Range(1, n).Select(i => new Texture(prefix + i)).ToArray();
	static string Cap(string s) => char.ToUpper(s[0]) + s.Substring(1);
	/// <summary>
	/// 173 texture swaps, Costume0 to Costume172; the ball and the shop kid each get their own
	/// list.
	/// </summary>
	static List<TextureSearchReplace> Costumes() =>
		Enumerable.Range(0, 173).Select(i => new TextureSearchReplace { replaceTexture = new Texture("Costume" + i) }).ToList();

	/// <summary>Builds the scene's objects; `Engine.Load()` then wakes them, once saved values are in place.</summary>
	public static void Build()
	{
		// Clears the engine along with its input, prefs and Game Center records, and puts it in
		// loading mode, so nothing made here is woken yet.
		Engine.NewScene();
		Engine.RegisterResource("UI_Droid", Prefab(Go("UI_Droid")));
		// The camera's aspect is 9/16, a portrait screen.
		Go("MainCamera", "MainCamera", typeof(Camera), typeof(CameraScript), V(0.84107f, 2.1049f, -52.32344f)).camera.aspect = 9f / 16;
		var game = Go("TheGame", typeof(TheGame)).GetComponent<TheGame>();

		// One source per field of MusicManager, tagged by kind; the intro music plays at start.
		string[] music = { "introMusic", "menuMusic", "comicTrack", "gameMusic", "gameIntro" };
		// The sources come from MusicManager's own AudioSource fields by reflection, one child
		// each, made before the manager so they become its children; names in music get the Music
		// tag and the rest SFX.
		var fields = typeof(MusicManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(f => f.FieldType == typeof(AudioSource)).ToArray();
		var sources = fields.Select(f => Go(f.Name, music.Contains(f.Name) ? "Music" : "SFX", typeof(AudioSource))).ToArray();
		var mm = Go("MusicManager", typeof(MusicManager), sources).GetComponent<MusicManager>();
		// Fields and sources are in the same order, so zipping pairs each field with its own
		// child.
		foreach (var (f, s) in fields.Zip(sources.Select(s => s.audio)))
		{
			// Clip lengths are in seconds; menu and game music loop, and only the intro plays on
			// awake.
			float length = f.Name switch { "introMusic" => 3, "gameIntro" => 2.8f, "comicTrack" => 40, "menuMusic" or "gameMusic" => 60, _ => 1 };
			Set(s, "clip", new AudioClip(f.Name, length), "loop", f.Name is "menuMusic" or "gameMusic", "playOnAwake", f.Name == "introMusic");
			f.SetValue(mm, s);
		}

		var data = Go("DataManager", typeof(DataManager)).GetComponent<DataManager>();
		Go("StoreCoins", L, typeof(UpdateCoinCount));  // starts before the pool sets up the store
		var pool = Go("ObjectPool", typeof(ObjectPool)).GetComponent<ObjectPool>();

		// The pooled prefabs: the ball, floors, pick-ups, hazards, level pieces, background tiles.
		var zoneTex = Tex("Zone", 6);
		// Candy textures run from Candy1_1 to Candy5_4; the field pairs give candy k a score of
		// 100 × k (100 to 500) and its four textures.
		var candyTex = Enumerable.Range(1, 5).Select(k => Tex($"Candy{k}_", 4)).ToArray();
		var candyFields = Enumerable.Range(1, 5).SelectMany(k => new object[] { $"candy{k}_Points", 100 * k, $"candy{k}Texture", candyTex[k - 1] }).ToArray();
		var pooled = new List<(GameObject, int)>();
		// Every pooled prefab also gets Mover and Poolable, and is listed with the number of
		// copies the pool holds.
		GameObject P(string name, int amount, params object[] parts)
		{
			var go = Go(name, parts.Append(typeof(Mover)).Append(typeof(Poolable)).ToArray());
			pooled.Add((go, amount));
			return go;
		}
		GameObject Activated(string name, Type type, params object[] parts)  // a trigger sends it Activate
		{
			// The trigger child sits 2 units below and targets the prefab itself; such prefabs are
			// pooled two at a time.
			var trigger = Go(name + "Trigger", typeof(TriggerScript), BC, V(0, -2));
			var go = P(name, 2, parts.Prepend(type).Append(trigger).ToArray());
			Set(trigger, "target", go);
			return go;
		}
		GameObject x, light, kid, soul, l1, l2, hand, lever, pa, pb, lc, rc;
		// The player ball, pooled once; its fields point at its own children.
		pooled.Add((Set(x = Go("AtomBall", "Ball", typeof(BallControl), typeof(PlayerPoolable), typeof(Rigidbody), BC,
			light = Go("BallLight", typeof(Dimmer), typeof(Flicker)), kid = Go("BallAnimation", A, R), soul = Go("SoulEscape", PS)),
			"force", 5, "myLight", light, "decrease", 2, "playerAnimation", kid, "soulEscape", soul, "textureSearchReplaceList", Costumes(),
			"poolMax", 14, "poolMin", -12), 1));
		Set(light, "dimSpeed", 1, "dimAmount", 0.1f, "flickerSpeed", 0.1f).transform.localScale = V(15, 15, 15);
		// Walls, twelve in the pool, each with end caps one unit to either side.
		Set(P("Wall", 12, typeof(Wall), BC, R, typeof(PanelZoneChanger), lc = Go("LeftCap", R, V(-1, 0)), rc = Go("RightCap", R, V(1, 0))),
			"capTextures", Tex("Cap", 6), "leftCap", lc, "rightCap", rc);
		// The same candy scores and textures go to every Collect, including the coin and
		// slow-motion pick-ups.
		foreach (var n in new[] { "Coin", "Candy", "SlowMotion" }) Set(P(n, 3, typeof(Collect), BC, R), candyFields);
		// Giving the object itself for myAnimation makes Set store the first of its components
		// that fits the field.
		Set(x = Activated("Bat", typeof(Bat), A, R, BC), "moveSpeed", 0.1f, "myAnimation", x);
		Set(Activated("Ghost", typeof(Ghost), BC), "moveSpeed", 0.1f);
		Set(x = P("FloatGhost", 2, typeof(FloatGhost), A, R, BC), "moveSpeed", 4, "myAnimation", x);
		Set(x = Activated("PopUpGhost", typeof(PopUpGhost), A, PS), "ghost", x, "poof", x);
		Set(x = P("Skeleton", 2, typeof(SkeletonEnemy), A, BC), "myAnimation", x);
		Set(x = Activated("SawBlade", typeof(SawBlade), A, BC), "myAnimation", x);
		Set(P("ElectricGauntlet", 2, typeof(ElectricGauntletScript), l1 = Go("Lightning1", PS, BC, typeof(StunPlayer), V(-2, 0)),
			l2 = Go("Lightning2", PS, BC, typeof(StunPlayer), V(2, 0))), "lightning1", l1, "lightning2", l2, "collider1", l1, "collider2", l2);
		l1.collider.enabled = l2.collider.enabled = false;  // on while the lightning fires
		Set(P("ZombieArm", 2, typeof(ZombieArmTrigger), BC, hand = Go("ZombieHand", "HasCollider", A, R, BC, V(0, -0.6f))), "myAnimation", hand);
		P("StunSpot", 2, typeof(StunPlayer), BC);
		// d = -1 makes the left door at x -1 and d = 1 the right door at x 1, each with a floor
		// child that carries the collider.
		var doors = new[] { -1, 1 }.Select(d => Go(d < 0 ? "TrapDoorLeft" : "TrapDoorRight", typeof(TrapDoor), A, V(d, 0),
			Go(d < 0 ? "TrapDoorLeftFloor" : "TrapDoorRightFloor", "HasCollider", BC))).ToArray();
		P("TrapDoors", 2, doors, lever = Go("Lever", typeof(TrapTrigger), A, BC, V(3, 1)));
		foreach (var d in doors) Set(d, "openAngle", 90, "openSpeed", 1, "myAnimation", d);
		Set(lever, "trapLeft", doors[0], "trapRight", doors[1], "lever", lever);
		P("FallingFloor", 2, typeof(FallingFloor), BC, Go("FallingPiece", BC, typeof(Rigidbody), typeof(Animation)));
		// The two portals point at each other, with opposite forces and offsets.
		P("Portals", 2, pa = Go("PortalA", typeof(Teleport), BC, V(-3, 4)), pb = Go("PortalB", typeof(Teleport), BC, V(3, -4)));
		Set(pa, "otherPortal", pb, "teleportForce", 3, "offset", -1);
		Set(pb, "otherPortal", pa, "teleportForce", -3, "offset", 1);
		Set(P("Spring", 2, typeof(Spring), BC), "springForce", 8);
		P("Warp", 2, typeof(WarpBallToTop), BC);
		// The name string among the parts is also the prefab's tag.
		foreach (var n in new[] { "Bookshelf", "WallBreak", "Windows" }) Set(x = P(n, 4, n, typeof(RandomAnimation), A), "myAnimation", x);

		// The shop's pieces, in the order of PieceDisplay's achievement switch.
		string[] costumes = { "police", "skeleton", "ninja", "football", "knight", "robot", "puppy", "shark", "mummy", "alien", "flower" };
		// Five rows: Head, Torso and Legs for each of the eleven costumes, then three lights and
		// two packs, 38 items in all.
		string[][] shop = new[] { "Head", "Torso", "Legs" }.Select(part => costumes.Select(c => Cap(c) + part).ToArray())
			.Append(new[] { "Flashlight", "Torch", "Lantern" }).Append(new[] { "FacebookPack", "TwitterPack" }).ToArray();
		foreach (var name in shop.SelectMany(s => s))
		{
			// The costume is a pack's name without Pack, the costume a piece's name starts with,
			// or the lower-cased name for lights (Flashlight gives flashlight); Enum.Parse throws
			// if ItemInfo.Costume has no such name.
			var costume = name.EndsWith("Pack") ? name.Substring(0, name.Length - 4).ToLower() : costumes.FirstOrDefault(c => name.StartsWith(Cap(c))) ?? name.ToLower();
			// Prices: FacebookPack 0, TwitterPack 99, heads 2500 and everything else 1000; packs
			// start in the coins state and the rest unpurchased.
			pooled.Add((Set(Go(name, typeof(ItemInfo)), "itemName", name, "itemDescription", "The " + name + ".",
				"price", name.EndsWith("Pack") ? (costume == "facebook" ? 0 : 99) : name.EndsWith("Head") ? 2500 : 1000,
				"costumeType", Enum.Parse<ItemInfo.Costume>(costume), "state", name.EndsWith("Pack") ? ItemInfo.State.coins : ItemInfo.State.unpurchased), 1));
		}
		// Everything gathered in pooled, including the ball and the shop items, becomes a prefab
		// and a pool entry here, after all the P calls.
		Set(pool, "objectPools", pooled.Select(p => new ObjectPool.PoolClass { prefab = Prefab(p.Item1), amount = p.Item2 }).ToArray());

		// Formations: three pieces above a floor with a gap, every zone able to bring up each of them.
		var forms = new[] { "Bat Coin Ghost", "FloatGhost Candy PopUpGhost", "Skeleton SlowMotion SawBlade", "ElectricGauntlet Coin ZombieArm",
			"TrapDoors Candy StunSpot", "FallingFloor Coin Spring", "Portals Warp Coin" }
			.Select((s, i) => Prefab(Go("Formation" + i, "Formation", Enumerable.Range(0, 5).Where(x => x != i % 5).Select(x => Go("Wall", V(x * 2 - 4, 0)))
				.Concat(s.Split(' ').Select((n, k) => Go(n, V(k * 4 - 4, 1.5f))))))).ToArray();
		// Six zones, each offering every formation given, each with size 1.
		BackgroundSpawning.ZoneClass[] Zones(params GameObject[] formations) => Enumerable.Range(0, 6).Select(z => new BackgroundSpawning.ZoneClass
			{ formations = formations.Select(f => new BackgroundSpawning.FormationClass { formation = f, size = 1 }).ToArray() }).ToArray();
		var handler = Prefab(Go("FormationHandler", typeof(FormationHandler), typeof(Spawning)));
		Set(handler, "zoneTextures", zoneTex, "zoneFormations", Zones(forms));
		var bgHandler = Prefab(Go("BackgroundFormationHandler", typeof(BackgroundSpawning)));
		// The background handler gets one formation of decor objects for all six zones.
		Set(bgHandler, "zoneFormations", Zones(Prefab(Go("BackgroundFormation", "Formation", Go("Bookshelf", V(-4, 0)), Go("WallBreak", V(0, -3)), Go("Windows", V(4, 0))))));

		// Effects, backgrounds, the film strip, the screen wipe.
		foreach (var n in new[] { "DeathParticles", "FlashParticles", "BatParticles", "RoofBreak" }) Go(n, PS);
		Go("UICamera", typeof(UICamera));
		Go("Shade", V(0, 0, -1));
		Go("TouchBlocker");
		// One background material for each zone texture.
		var bgMats = zoneTex.Select(t => new Material("Background" + t.name) { mainTexture = t }).ToArray();
		// BG1 sits at y 0 and BG2 19.9 below it; both start on the first zone material, with their
		// bricks child turned off.
		for (int i = 1; i <= 2; i++)  // the bricks show in the last zone
			Set(Go("BG" + i, "BackgroundPlane", typeof(Wrap), typeof(Mover), R, V(0.4f, i == 1 ? 0 : -19.9f, 1),
				Set(x = Go("BG" + i + "Bricks", typeof(RandomAnimation), A), "myAnimation", x)),
				"sharedMaterial", bgMats[0], "bounds", new Bounds { size = V(10, 20) }, "backgrounds", bgMats).transform.GetChild(0).gameObject.active = false;
		// The panels refer to each other by name, so this waits until both exist.
		Set("BG1", "otherPanel", "BG2");
		Set("BG2", "otherPanel", "BG1");
		Set(Go("FilmStrip", typeof(CustomFilmStrip)), "startPos", V(0, -30),
			"objectCount", Enumerable.Range(1, 4).Select(i => Prefab(Go("Frame" + i)).transform).ToArray());
		var wipe = Go("ScreenWipe", typeof(ScreenWipes), typeof(iTweenPath), typeof(iTweenPath), typeof(iTweenPath), V(-20, 0));
		var paths = new[] { ("wipe1", V(-20, 0), V(20, 0)), ("wipe2", V(20, 0), V(-20, 0)), ("wipedown", V(0, 20), V(0, -20)) };
		// The three iTweenPath components are zipped in order with wipe1, wipe2 and wipedown, each
		// a two-node path across the screen.
		foreach (var (p, (n, a, b)) in wipe.GetComponents<iTweenPath>().Zip(paths)) Set(p, "pathName", n, "nodes", new List<Vector3> { a, b, });

		// The UI screens; those that hide themselves start active.
		GameObject Screen(string name, params object[] parts) => Set(Go(name, parts.Prepend(TP).ToArray()), "from", V(0, 0), "to", V(0, 20));
		// A button's label field is given the button's own name, so Set finds the object and
		// stores its UILabel.
		GameObject Button(string name) => Set(Go(name, L, typeof(LabelColorChange)), "myLabel", name);
		// Ten bar segments and an upgrade value of 10.
		GameObject Bars(string name, string bar) =>
			Set(Go(name, typeof(UpgradeBars), Enumerable.Range(1, 10).Select(i => Go(bar + i, typeof(UISprite)))), "upgradeValue", 10);
		GameObject Overlay(string name, params object[] parts) =>
			Set(Go(name, parts.Prepend(TP).ToArray()), "from", V(20, 0), "to", V(0, 0));
		var candyDisplay = Set(Go("CandyDisplay", typeof(Collect), R), candyFields);
		string[] counts = { "point", "distance", "orb", "highest", "furthest", "most", "coin" };
		var stats = Overlay("StatsOverlay", typeof(EndGameOverlay), counts.Select(s => Go(Cap(s) + "Count", L)));
		// Pairs each label field, such as pointCountLabel, with its child, such as PointCount.
		Set(stats, counts.SelectMany(s => new[] { s + "CountLabel", Cap(s) + "Count" }).ToArray());
		var candyOverlay = Set(Overlay("CandyOverlay", typeof(CandyOverlay), candyDisplay), "myCandy", candyDisplay);
		var candyOff = new Texture("CandyOff");
		// The whole UI tree, with each child made before its parent.
		Go("UI",
			Screen("IntroScreen"),
			Screen("MainMenu", new[] { "PlayButton", "ShopButton", "OptionsButton", "CandyBagButton" }.Select(n => Go(n, Go("HitBox", BC))),
				Go("WarpFloor", typeof(WarpBallToTop), BC, V(0, -6))),
			Go("ComicIntro", Off), Go("ExitScreen", Off), Screen("PauseScreen", Off), Screen("ButtonsOverlay", Off),
			Screen("GameHUD", Off, Go("HudCoins", L), Go("HudDistance", L)),
			Screen("OptionsMenu", Off, Bars("MusicVolumeGrid", "MusicBar"), Bars("SFXVolumeGrid", "SFXBar"), Button("TiltButton"), Button("ButtonsButton")),
			Screen("CandyBag", typeof(CandyShop), Go("MenuBackBtn"), Go("EndGameBackBtn"), Enumerable.Range(1, 5).Select(k =>
				Set(Go("CandyGrid" + k, typeof(CandyGrid), Enumerable.Range(1, 4).Select(j => Go($"Candy{k}_{j}", R, Go($"Flash{k}_{j}", PS))))
					, "myCandyName", "Candy" + k, "candyOff", candyOff, "candyTextureReference", candyDisplay)).ToArray()),
			Screen("Store", typeof(UIPanel), typeof(StoreManager), typeof(DisableOnEnable), Go("PieceManager", typeof(PieceDisplay)),
				Go("KidShop", typeof(KidShop), Go("ShopKid", A, R)), Go("Curtain", A), Go("CoinIcon"), Go("PriceLabel", L), Go("NameLabel", L),
				Go("DescriptionLabel", L), new[] { "HeadBtn", "TorsoBtn", "LegsBtn", "LightsBtn", "CoinsBtn" }.Select(n => Go(n, typeof(UISlicedSprite))),
				Go("ConfirmationPanel", typeof(TweenScale), Go("ConfirmationPrice", L), Go("Switcher", typeof(SetVisibilityOnSelection),
					Go("BuyButton"), Go("GetCoinsButton"), Go("ConfirmMessage"), Go("NotEnoughCoins"))), Go("PurchasePanel")),
			Screen("EndGameScreen", typeof(EndGameScreenScript), stats, candyOverlay));
		// StoreCoins was made early, so it is moved under the store once the store exists.
		GameObject.Find("StoreCoins").transform.parent = GameObject.Find("Store").transform;
		// The confirmation panel starts at scale zero, and its scale tween runs from one to zero.
		GameObject.Find("ConfirmationPanel").transform.localScale = Vector3.zero;
		Set("ConfirmationPanel", "from", Vector3.one, "to", Vector3.zero);
		Set("Switcher", "ButtonA", "BuyButton", "ButtonB", "GetCoinsButton", "GroupA", new[] { "ConfirmMessage" }, "GroupB", new[] { "NotEnoughCoins" });
		Set("Store", "upgradePurchasePanel", "PurchasePanel", "gameObjectsToDisable", new[] { "NotEnoughCoins" });
		Set("KidShop", "storeKid", "ShopKid", "textureSearchReplaceList", Costumes());
		Set("EndGameScreen", "statsOverlay", stats, "candyOverlay", candyOverlay);
		// Name strings and arrays are resolved against the finished scene, so this wiring must
		// follow the UI build.
		Set("PieceManager", "headPieces", shop[0], "torsoPieces", shop[1], "legPieces", shop[2],
			"lights", shop[3], "coinPacks", shop[4], "switcher", "Switcher", "coinObject", "CoinIcon", "confirmationPrice", "ConfirmationPrice",
			"confirmationPanel", "ConfirmationPanel", "totalCoinsLabel", "StoreCoins", "priceLabel", "PriceLabel", "nameLabel", "NameLabel",
			"descriptionLabel", "DescriptionLabel", "storeKid", "KidShop", "storePanel", "Store", "curtain", "Curtain", "coinsBtn", "CoinsBtn",
			"headBtn", "HeadBtn", "torsoBtn", "TorsoBtn", "lightsBtn", "LightsBtn", "legsBtn", "LegsBtn", "touchBlocker", "TouchBlocker");
		Set(data, "pieceManager", "PieceManager", "storeCoins", "StoreCoins", "endGameCoinsLabel", "CoinCount");
		// The game's references by name, set last so that every named object exists.
		Set(game, "deathParticles", "DeathParticles", "flashParticles", "FlashParticles", "batParticles", "BatParticles", "roofBreak", "RoofBreak",
			"uiPrefab", "UI", "uiCamera", "UICamera", "shade", "Shade", "touchBlocker", "TouchBlocker", "comicIntro", "ComicIntro",
			"introScreen", "IntroScreen", "mainMenu", "MainMenu", "exitScreen", "ExitScreen", "optionsMenu", "OptionsMenu", "candyBag", "CandyBag",
			"pieceManger", "PieceManager", "store", "Store", "pauseScreen", "PauseScreen", "gameHUD", "GameHUD", "endGameScreen", "EndGameScreen",
			"musicVolume", "MusicVolumeGrid", "sfxVolume", "SFXVolumeGrid", "hudCoins", "HudCoins", "hudDistanceLabel", "HudDistance",
			"tiltButton", "TiltButton", "buttonsButton", "ButtonsButton", "buttonsOverlay", "ButtonsOverlay", "storeCoins", "StoreCoins",
			"background1", "BG1", "background2", "BG2", "formationHandlerPrefab", handler, "backgroundFormationHandlerPrefab", bgHandler,
			"lightIncrease", 1, "lightPoints", 10, "pointGain", 1, "ghostDuration", 5, "slowAmount", 0.5f, "slowDuration", 3,
			"timeTillZoneChange", 30, "bgZoneTextures", zoneTex);
	}
}
