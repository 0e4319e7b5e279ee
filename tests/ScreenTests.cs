/*
 * Plays the example scene the way a user would, by typing session commands: "send Object Method",
 * "wait S", "key K", "enter" and "exit" on colliders, and "hide". After each step it reads labels,
 * active flags, audio sources, bone textures and saved prefs. Small helpers return a label's text,
 * whether an object is active, an audio source, the replacement texture on an animation bone, and
 * a renderer's main texture name. Session.Type returns the logged output, which some tests search
 * for service calls. Tests about persistence pass a temp prefs file to Session.StartWith, start a
 * second time on the same path to see what was saved, and delete the file in finally.
 */
using System.IO;
using System.Linq;
using Prime31;
using SmoothMoves;
using UnityEngine;
using Xunit;

/// <summary>The screens around a run, the shop, the options and the film strip, typed at the example's scene as a user plays them.</summary>
public class ScreenTests
{
	static string Text(string label) => Session.Get<UILabel>(label).text;
	static bool Active(string name) => Session.Object(name).active;
	static AudioSource Sound(string name) => Session.Get<AudioSource>(name);
	/// <summary>
	/// This reads the bone's entry in boneTextures, so it throws if the bone has no replacement.
	/// That is why the last costume check uses ContainsKey instead.
	/// </summary>
	static string Bone(string animation, string bone) => Session.Get<BoneAnimation>(animation).boneTextures[bone].replaceTexture.name;
	static string Tex(string name) => Session.Object(name).renderer.material.mainTexture.name;

	[Fact]
	public void EndScreenCountsTheStatsUpAndStopCountingEndsTheChain()
	{
		// A run that takes the first orb, drops through the first portals inside the band and dies through the next.
		Session.StartRun();
		// The run falls from height 8 to the first portal, and the whole part of that gap is the
		// expected distance. For example, a portal at y = -4.6 gives 12.6, which becomes 12.
		int drop = (int)(8 - Session.WaitFor("PortalA").transform.position.y);
		// Taking the coin counts as one orb, and passing in and out of the portals records the
		// drop.
		Session.Type("enter Coin", "enter PortalB", "exit PortalB", "exit PortalA");
		Session.Die();
		var game = TheGame.instance;
		Assert.Equal((1, drop), (game.gameOrbs, (int)game.distanceTraveled));
		Assert.Equal("0", Text("PointCount"));  // the totals are read a second later

		// After three seconds every label has finished counting.
		Session.Type("wait 3");
		Assert.Equal(game.gamePoints.ToString(), Text("PointCount"));
		Assert.Equal(drop + "M", Text("DistanceCount"));
		Assert.Equal("1", Text("OrbCount"));
		// The division is on integers, so 260 points and one orb give 1 + 10 = 11.
		Assert.Equal((1 + game.gamePoints / 25).ToString(), Text("CoinCount"));  // orbs + points / 25
		// The first run's totals also become the best scores.
		Assert.Equal((game.gamePoints.ToString(), drop + "M", "1"), (Text("HighestCount"), Text("FurthestCount"), Text("MostCount")));

		// Counting again and stopping it: the label counting finishes, the next ones stay at zero.
		Session.Type("send StatsOverlay StartCount", "wait 1.1", "send StatsOverlay StopCounting", "wait 2");
		Assert.Equal(game.gamePoints.ToString(), Text("PointCount"));
		Assert.Equal("0M", Text("DistanceCount"));
		Assert.Equal("0", Text("OrbCount"));

		// Posting the score without a social session only logs that the session is not valid.
		Assert.Contains("session not valid", Session.Type("send EndGameScreen PostScoreToFacebook"));

		// Play again, closing the end screen as its button does: the next death counts that run's totals, 0 as 0.
		Session.Type("send TheGame RunGame", "hide EndGameScreen", "wait 0.6");
		Session.Die();
		Session.Type("wait 3");
		// The second run has no drop and no orb, so it shows 0M and 0, while the best distance and
		// orb count keep the first run's values.
		Assert.Equal((game.gamePoints.ToString(), "0M", "0"), (Text("PointCount"), Text("DistanceCount"), Text("OrbCount")));
		Assert.Equal((drop + "M", "1"), (Text("FurthestCount"), Text("MostCount")));

		// Restarting from the end screen runs again with the ball, the points and the game music, and the next death ends it.
		Session.Type("send TheGame RestartGame", "hide EndGameScreen", "wait 1");
		Assert.True(game.inGame && game.playerBall.gameObject.active);
		// RestartGame resets the points to 0, and one second of play adds 10 of them.
		Assert.Equal((10, 0f), (game.gamePoints, game.distanceTraveled));
		Assert.False(Sound("menuMusic").isPlaying);
		Session.Die();
		Assert.True(Active("EndGameScreen") && !game.inGame);
	}

	[Fact]
	public void EscapePausesAndResumeGoesOnTheQuitScreenComesAndGoesQuitGameReturnsToTheMenu()
	{
		Session.StartRun();
		var game = TheGame.instance;
		float drop = 8 - Session.WaitFor("PortalA").transform.position.y;
		// The short wait lets the fall register before escape pauses the game.
		Session.Type("enter PortalB", "exit PortalB", "exit PortalA", "wait 0.1", "key escape");
		Assert.Equal(drop, game.distanceTraveled, 3);
		Assert.True(Active("PauseScreen"));
		Assert.False(Active("GameHUD"));
		// Pausing sets the time scale to 0, and that is what stops the points from rising during
		// the next wait.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Sound("gameMusic").isPlaying);
		Assert.False(Sound("singleHeartBeat").isPlaying);  // the click of the escape key, paused
		int points = game.gamePoints;
		Session.Type("wait 1");
		Assert.Equal(points, game.gamePoints);

		Session.Type("send TheGame ResumeGame", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Sound("gameMusic").isPlaying);
		// Once play resumes, points rise again by 10 over one second.
		Assert.Equal(points + 10, game.gamePoints);

		// In a run the first escape pauses and the second opens the quit screen.
		Session.Type("key escape", "key escape");
		Assert.True(Active("ExitScreen"));
		Session.Type("send TheGame RemoveQuitScreen");
		Assert.False(Active("ExitScreen"));
		// RemoveQuitScreen only hides the quit screen and does not ask the engine to quit.
		Assert.False(Engine.QuitRequested);

		Session.Type("send TheGame RestartGame");
		// Restarting from the paused state also puts the time scale back to 1, and the intro sound
		// plays.
		Assert.Equal((1f, 0, 0f), (Time.timeScale, game.gamePoints, game.distanceTraveled));
		Assert.True(Sound("gameIntro").isPlaying);

		var output = Session.Type("send TheGame QuitGame", "wait 1");
		Assert.False(game.inGame);
		Assert.True(Active("MainMenu"));
		Assert.False(Active("GameHUD"));
		Assert.False(game.playerBall.gameObject.active);
		// QuitGame returns the ball to the pool, so it becomes inactive under the pool's
		// transform, and it logs an analytics event for the quit.
		Assert.Same(ObjectPool.instance.transform, game.playerBall.parent);
		Assert.Contains("Flurry: event Player quit", output);
		Assert.True(Sound("menuMusic").isPlaying);
	}

	[Fact]
	public void TheCandyBagShowsCollectedCandiesTheOffTextureForTheRestAndFlashesTheNewOne()
	{
		// The run starts with two candies already saved. Those saved candies are never listed as
		// new.
		Session.StartRun("Candy1_1", 1, "Candy5_4", 1);
		for (int i = 0; i < 2; i++)
		{
			Session.WaitFor("Candy");
			Session.Type("wait 0.02", "enter Candy", "wait 0.5");
		}
		// Only the candies taken in this run count as new, in the order they were taken.
		Assert.Equal(new[] { "Candy1_2", "Candy2_1" }, TheGame.instance.newCandies);

		Session.Type("send TheGame QuitGame", "wait 0.6", "send TheGame ToCandyBag", "wait 0.6");
		Assert.True(Active("CandyGrid1"));
		Assert.Equal("Candy1_1", Tex("Candy1_1"));
		Assert.Equal("Candy1_2", Tex("Candy1_2"));
		// Candies that were never collected show the CandyOff texture, whether they sit next to a
		// saved candy or a new one.
		Assert.Equal("CandyOff", Tex("Candy1_3"));
		Assert.Equal("Candy5_4", Tex("Candy5_4"));
		Assert.Equal("CandyOff", Tex("Candy5_3"));
		// Only this run's new candies flash, and a candy that was saved earlier stays still.
		Assert.True(Active("Flash1_2") && Session.Get<ParticleSystem>("Flash1_2").isPlaying);
		Assert.True(Active("Flash2_1") && Session.Get<ParticleSystem>("Flash2_1").isPlaying);
		Assert.False(Active("Flash1_1"));
		Assert.False(Active("Flash1_3"));
	}

	/// <summary>Typed sends to the shop's piece manager; "wait S" lines pass as they are.</summary>
	static string Shop(params string[] lines) =>
		Session.Type(lines.Select(l => l.StartsWith("wait") ? l : "send PieceManager " + l).ToArray());

	/// <summary>
	/// The selected tab's button is tinted Grey and the others stay White.
	/// </summary>
	static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f, 1), White = new Color(1, 1, 1, 1);

	[Fact]
	public void CostumeShopBrowsesBuysEquipsAndUnequipsBehindTheCurtainAndKeepsItAtTheNextStart()
	{
		string prefs = Path.GetTempFileName();
		try
		{
			Session.StartWith(prefs, "Coins", 5000);
			Session.Type("wait 1", "send TheGame ToCostumeShop", "wait 0.6");
			// The shop opens on the first head piece. Its price and the coin total are shown with
			// a thousands comma, as 2,500 and 5,000.
			Assert.Equal(("PoliceHead", "2,500", "5,000"), (Text("NameLabel"), Text("PriceLabel"), Text("StoreCoins")));
			// Going back from the first piece wraps to the last one, and going forward wraps back
			// to the first.
			Shop("LastPiece");
			Assert.Equal("FlowerHead", Text("NameLabel"));
			Shop("NextPiece");
			Assert.Equal("PoliceHead", Text("NameLabel"));
			Shop("LastPiece");  // the head, torso and legs tabs share the index

			// Buying the flower head, torso and legs, each equipped behind the curtain.
			foreach (var (tab, name, bone, texture, coins) in new[] { ("HeadPieces", "FlowerHead", "head", 69, 2500),
				("TorsoPieces", "FlowerTorso", "body", 74, 1500), ("LegPieces", "FlowerLegs", "pant_L", 75, 500) })
			{
				// Choosing the tab and pressing purchase opens the confirmation panel at full
				// scale, and CheckFunds buys the piece and shrinks the panel to zero. The coins
				// fall from 5000 to 2500 for the head, then by 1000 to 1500 for the torso and by
				// 1000 more to 500 for the legs.
				Shop(tab, "PurchaseButtonAction");
				Assert.Equal(name, Text("NameLabel"));
				Assert.Equal(Vector3.one, Session.Object("ConfirmationPanel").transform.localScale);
				Shop("CheckFunds");
				Assert.Equal(Vector3.zero, Session.Object("ConfirmationPanel").transform.localScale);
				Assert.Equal((1, coins, "Equip"), (PlayerPrefs.GetInt(name), TheGame.instance.totalCoins, Text("PriceLabel")));
				Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
				Assert.Equal(coins.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture), Text("StoreCoins"));
				Shop("PurchaseButtonAction", "PurchaseButtonAction");  // the second press comes while the curtain is closed
				Assert.Equal("close", Session.Get<BoneAnimation>("Curtain").clip);
				Shop("wait 1.1");
				// After the curtain's 1.1 seconds the new texture is on the same bone of both the
				// shop kid and the ball, and the button offers Unequip.
				Assert.Equal(("Costume" + texture, "Costume" + texture), (Bone("ShopKid", bone), Bone("BallAnimation", bone)));
				Assert.Equal(("Unequip", "open"), (Text("PriceLabel"), Session.Get<BoneAnimation>("Curtain").clip));
				Assert.False(Active("TouchBlocker"));
			}
			// With all three flower pieces equipped, the head, torso and legs prefs hold the same
			// value and the flower achievement is reported.
			Assert.Equal((11, 11, 11), (PlayerPrefs.GetInt("head"), PlayerPrefs.GetInt("torso"), PlayerPrefs.GetInt("legs")));
			Assert.Contains(GameCenterBinding.reportedAchievements, a => a.id == "tt_flower");
			Assert.Equal(Grey, Session.Get<UISlicedSprite>("LegsBtn").color);
			Assert.Equal(White, Session.Get<UISlicedSprite>("HeadBtn").color);

			// Unequipping the legs puts the kid's and the ball's own back.
			Shop("PurchaseButtonAction");
			// Unequipping clears the legs pref at once, and the kid and the ball get their default
			// leg texture back once the curtain has finished.
			Assert.Equal((0, "Equip"), (PlayerPrefs.GetInt("legs"), Text("PriceLabel")));
			Shop("wait 1.1");
			Assert.Equal(("Costume49", "Costume49"), (Bone("ShopKid", "pant_L"), Bone("BallAnimation", "pant_L")));

			Shop("DisplayLights");
			Assert.Equal(("Flashlight", "1,000"), (Text("NameLabel"), Text("PriceLabel")));
			Assert.Equal(Grey, Session.Get<UISlicedSprite>("LightsBtn").color);

			// The social coin packs pay 300 coins once each and open their address.
			Shop("CoinPacks");
			Assert.Equal(("FacebookPack", "LIKE"), (Text("NameLabel"), Text("PriceLabel")));
			Assert.Equal(Grey, Session.Get<UISlicedSprite>("CoinsBtn").color);
			Assert.Equal(new Color(0, 255, 0, 255), Session.Get<UILabel>("DescriptionLabel").color);
			// The first press on a social pack opens its page and pays 300 coins, which takes 500
			// to 800. A second press opens nothing and pays nothing.
			Assert.Contains("OpenURL: http://www.facebook.com/ExampleGameStudio", Shop("PurchaseButtonAction"));
			Assert.DoesNotContain("OpenURL", Shop("PurchaseButtonAction"));
			Assert.Equal(("USED", 800, 1), (Text("PriceLabel"), PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("FacebookBonus")));
			// The next pack pays another 300, which takes 800 to 1100.
			Assert.Contains("OpenURL: http://twitter.com/ExampleGameStudio", Shop("NextPiece", "PurchaseButtonAction"));
			Assert.Equal(("USED", 1100, 1), (Text("PriceLabel"), PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("TwitterBonus")));

			// Too few coins: the confirmation switches to its message, which goes back, or on to the coin packs.
			Shop("HeadPieces", "NextPiece", "PurchaseButtonAction", "CheckFunds");
			Assert.Equal((true, false, 1100), (Active("NotEnoughCoins"), Active("ConfirmMessage"), TheGame.instance.totalCoins));
			Assert.False(PlayerPrefs.HasKey("PoliceHead"));
			// SwitchMessageA puts the normal confirm message back after 0.4 seconds.
			Shop("SwitchMessageA", "wait 0.4");
			Assert.Equal((false, true), (Active("NotEnoughCoins"), Active("ConfirmMessage")));
			// SwitchToCoinsPanel closes the confirmation and moves to the coin pack tab, and the
			// message is restored 0.4 seconds later.
			Shop("CheckFunds", "SwitchToCoinsPanel");
			Assert.Equal(("TwitterPack", Vector3.zero), (Text("NameLabel"), Session.Object("ConfirmationPanel").transform.localScale));
			Assert.Equal(Grey, Session.Get<UISlicedSprite>("CoinsBtn").color);
			Shop("wait 0.4");
			Assert.Equal((false, true), (Active("NotEnoughCoins"), Active("ConfirmMessage")));

			// The next start restores the coins and the costume on the kid and the ball.
			Session.StartWith(prefs);
			Session.Type("wait 1");
			Assert.Equal(1100, TheGame.instance.totalCoins);
			Assert.Equal(("Costume69", "Costume74"), (Bone("ShopKid", "head"), Bone("ShopKid", "body")));
			Assert.Equal(("Costume69", "Costume74"), (Bone("BallAnimation", "head"), Bone("BallAnimation", "body")));
			Assert.False(Session.Get<BoneAnimation>("ShopKid").boneTextures.ContainsKey("pant_L"));
		}
		finally { File.Delete(prefs); }
	}

	[Fact]
	public void OptionsBarsSetTheTaggedVolumesWithinZeroToTenAndTiltOrButtonsAreSaved()
	{
		string prefs = Path.GetTempFileName();
		try
		{
			Session.StartWith(prefs);
			Session.Type("wait 1", "send TheGame ToOptionsMenu", "wait 0.6");
			var sources = Session.Object("MusicManager").transform.Cast<Transform>().Select(t => t.audio).ToList();
			// Both bars start at 10, so the extra step up is held at 10, three steps down leave
			// music at 7, and one step down leaves effects at 9.
			Session.Type("send MusicVolumeGrid IncrementUp", "send MusicVolumeGrid IncrementDown", "send MusicVolumeGrid IncrementDown",
				"send MusicVolumeGrid IncrementDown", "send SFXVolumeGrid IncrementDown");
			Assert.Equal((7, 9), (PlayerPrefs.GetInt("MusicVolumeGrid"), PlayerPrefs.GetInt("SFXVolumeGrid")));
			// Each source's volume is its level divided by 10. Sources tagged Music get 0.7 and
			// all others get 0.9.
			Assert.All(sources, s => Assert.Equal(s.tag == "Music" ? 0.7f : 0.9f, s.volume, 4));
			// Bars up to the current level show the on sprite, and the bars above it show the off
			// sprite.
			Assert.Equal(("baron", "baroff"), (Session.Get<UISprite>("MusicBar7").spriteName, Session.Get<UISprite>("MusicBar8").spriteName));
			Assert.Equal("baron", Session.Get<UISprite>("SFXBar9").spriteName);

			Session.Type("send TheGame SetButtons");
			// The saved TiltOn value is 1 when buttons are chosen and 0 when tilt is chosen. That
			// is the opposite of the tilt flag.
			Assert.Equal((false, 1), (TheGame.instance.tilt, PlayerPrefs.GetInt("TiltOn")));
			// The chosen control's label takes the green colour as it is given here, and the other
			// label takes the white one.
			Assert.Equal(new Color(0, 255, 0), Session.Get<UILabel>("ButtonsButton").color);
			Assert.Equal(new Color(255, 255, 255), Session.Get<UILabel>("TiltButton").color);
			Session.Type("send TheGame SetTilt");
			Assert.Equal((true, 0), (TheGame.instance.tilt, PlayerPrefs.GetInt("TiltOn")));
			Assert.Equal(new Color(0, 255, 0), Session.Get<UILabel>("TiltButton").color);
			Assert.Equal(new Color(255, 255, 255), Session.Get<UILabel>("ButtonsButton").color);

			// The next start with the same saved file steers by the buttons chosen last.
			Session.Type("send TheGame SetButtons");
			// A new start with the same file reads the choice back, so buttons stay selected.
			Session.StartWith(prefs);
			Assert.False(TheGame.instance.tilt);
		}
		finally { File.Delete(prefs); }
	}

	[Fact]
	public void MenuScreensComeAndGoWipesReleaseTheBlockerAndTheMenuButtonsAnswer()
	{
		Session.Start("IntroPlayed", 1);
		Session.Type("wait 1");
		foreach (var (to, off, screen) in new[] { ("ToCostumeShop", "CostumeShopOff", "Store"), ("ToOptionsMenu", "OptionsMenuOff", "OptionsMenu"),
			("ToCandyBag", "CandyBagOff", "CandyBag"), ("ToGameHUD", "GameHUDOff", "GameHUD") })
		{
			// Each screen appears only between 0.4 and 0.6 seconds after it is called, and after
			// its Off call it stays until that same point. This matches the swap happening
			// mid-transition.
			Session.Type("send TheGame " + to, "wait 0.4");
			Assert.False(Active(screen));
			Session.Type("wait 0.2");
			Assert.True(Active(screen));
			Session.Type("send TheGame " + off, "wait 0.4");
			Assert.True(Active(screen));
			Session.Type("wait 0.2");
			Assert.False(Active(screen));
		}

		// FromMainMenu and FromEndScreen decide which back button the candy bag shows.
		Session.Type("send TheGame ToCandyBag", "wait 0.6", "send CandyBag FromMainMenu");
		Assert.Equal((true, false), (Active("MenuBackBtn"), Active("EndGameBackBtn")));
		Session.Type("send CandyBag FromEndScreen");
		Assert.Equal((false, true), (Active("MenuBackBtn"), Active("EndGameBackBtn")));

		var wipe = Session.Object("ScreenWipe").transform;
		foreach (var (swipe, end, angle) in new[] { ("SwipeRight", new Vector3(20, 0, 0), 45f), ("SwipeLeft", new Vector3(-20, 0, 0), 45f),
			("SwipeDown", new Vector3(0, -20, 0), 0f) })
		{
			// The blocker is forced on before each swipe. It stays on at 0.9 seconds and is
			// released by 1.1 seconds, once the wipe has reached its end position and angle.
			Session.Object("TouchBlocker").active = true;
			Session.Type("send ScreenWipe " + swipe, "wait 0.9");
			Assert.True(Active("TouchBlocker"));
			Session.Type("wait 0.2");
			Assert.Equal((end, angle), (wipe.position, wipe.eulerAngles.z));
			Assert.False(Active("TouchBlocker"));
		}

		Session.Type("send TheGame ToCostumeShop", "wait 0.6", "send Switcher SelectionB");
		// SelectionB shows the not-enough message with the buy button, and SelectionA shows the
		// reverse.
		Assert.Equal((true, false, true, false), (Active("NotEnoughCoins"), Active("ConfirmMessage"), Active("BuyButton"), Active("GetCoinsButton")));
		Session.Type("send Switcher SelectionA");
		Assert.Equal((false, true, false, true), (Active("NotEnoughCoins"), Active("ConfirmMessage"), Active("BuyButton"), Active("GetCoinsButton")));
		Session.Type("send Switcher SelectionB", "send TheGame CostumeShopOff", "wait 0.6", "send TheGame ToCostumeShop", "wait 0.6");
		Assert.False(Active("NotEnoughCoins"));  // hidden again whenever the store opens
		Assert.True(Active("PurchasePanel"));
		Session.Type("send Store DisablePurchasePanel");
		Assert.False(Active("PurchasePanel"));

		// The more-games button opens a store search, and the two data manager calls open Game
		// Center's all-time leaderboards and its achievements.
		Assert.Contains("OpenURL: https://play.google.com/store/search?q=example+game+studio&c=apps", Session.Type("send TheGame MoreGamesButton"));
		Assert.Contains("GameCenter leaderboards (AllTime)", Session.Type("send DataManager OpenGameCenterLeaderboards"));
		Assert.Contains("GameCenter achievements", Session.Type("send DataManager OpenGameCenterAchievements"));
	}

	[Fact]
	public void ArrowKeysStepTheFilmStripOneSpacingAndAutoPanMovesItOn()
	{
		Session.Start();
		var frame = Session.Object("Frame1(Clone)").transform;
		Session.Type("wait 0.1");
		// The frame starts at x 0, and one arrow press moves it one spacing of 5 units. It eases
		// in on the way, so after 0.3 seconds it lies between the two stops.
		Assert.Equal(0f, frame.localPosition.x, 3);
		Session.Type("key right", "wait 0.3");
		Assert.InRange(frame.localPosition.x, 0.1f, 4.9f);  // easing into the stop
		Session.Type("wait 1");
		Assert.Equal(5f, frame.localPosition.x, 3);
		Session.Type("key left", "wait 1");
		Assert.Equal(0f, frame.localPosition.x, 3);

		// Turning autoPan on moves the frame steadily from its stop, to 2.5 after half a second
		// and to 5 after a full second.
		Scene.Set("FilmStrip", "autoPan", true);
		Session.Type("wait 0.5");
		Assert.Equal(2.5f, frame.localPosition.x, 3);  // 5 units a second
		Session.Type("wait 0.5");
		Assert.Equal(5f, frame.localPosition.x, 3);
	}

	[Fact]
	public void TheNarrowScreenGetsTheLargerView()
	{
		Session.Start();
		// A 9:16 screen gets the orthographic size of 6.
		Assert.Equal(9f / 16, Camera.mainCamera.aspect);
		Assert.Equal(6f, Camera.mainCamera.orthographicSize);
	}
}

/// <summary>The rules the tests above rest on, where the scripts branch.</summary>
public class ScreenRulesTests
{
	static string Text(string label) => Session.Get<UILabel>(label).text;
	static bool Active(string name) => Session.Object(name).active;

	[Fact]
	public void CheckFundsBuysOnlyWhenThePriceIsWithinTheTotal()
	{
		// With 3500 coins the 1000-coin torso leaves 2500.
		Session.Start("Coins", 3500);
		Session.Type("wait 1", "send TheGame ToCostumeShop", "wait 0.6",
			"send PieceManager TorsoPieces", "send PieceManager PurchaseButtonAction", "send PieceManager CheckFunds");
		Assert.Equal((2500, 1), (TheGame.instance.totalCoins, PlayerPrefs.GetInt("PoliceTorso")));
		Assert.False(Active("NotEnoughCoins"));

		// A price of exactly the total buys it.
		Session.Type("send PieceManager HeadPieces", "send PieceManager PurchaseButtonAction", "send PieceManager CheckFunds");
		// The head's price equals the total, so buying it leaves exactly 0.
		Assert.Equal((0, 1), (TheGame.instance.totalCoins, PlayerPrefs.GetInt("PoliceHead")));
		Assert.False(Active("NotEnoughCoins"));

		Session.Type("send PieceManager LegPieces", "send PieceManager PurchaseButtonAction", "send PieceManager CheckFunds");
		// At 0 coins the legs are refused: no pref is written, the item stays unpurchased and the
		// not-enough message replaces the confirmation.
		Assert.Equal((0, false), (TheGame.instance.totalCoins, PlayerPrefs.HasKey("PoliceLegs")));
		Assert.Equal(ItemInfo.State.unpurchased, Session.Get<ItemInfo>("PoliceLegs").state);
		Assert.Equal((true, false), (Active("NotEnoughCoins"), Active("ConfirmMessage")));
	}

	[Fact]
	public void PriceTextHasAThousandsCommaCoinPacksShowDollarsOrFreeAndSocialPacksTheirWord()
	{
		Session.Start();
		Session.Type("wait 1");
		// Setting the two social packs to paid coin-pack types makes their price show in the
		// coin-pack form instead of as a social word.
		Scene.Set(Session.Object("FacebookPack"), "costumeType", ItemInfo.Costume.coinPack1);
		Scene.Set(Session.Object("TwitterPack"), "costumeType", ItemInfo.Costume.coinPack2);
		Session.Type("send TheGame ToCostumeShop", "wait 0.6");
		Assert.Equal("2,500", Text("PriceLabel"));
		Session.Type("send PieceManager CoinPacks");
		Assert.Equal("FREE", Text("PriceLabel"));  // a price of 0
		Session.Type("send PieceManager NextPiece");
		// A pack with a price above zero shows it in dollars.
		Assert.Equal("$0.99", Text("PriceLabel"));
	}

	[Fact]
	public void EscapeInARunPausesThenOpensTheQuitScreenThenQuits()
	{
		Session.StartRun();
		// Escape in a run steps through three stages: first a pause with time stopped, then the
		// quit screen, then a quit request.
		Session.Type("key escape");
		Assert.Equal((true, false, 0f), (Active("PauseScreen"), Active("ExitScreen"), Time.timeScale));
		Session.Type("key escape");
		Assert.Equal((true, false), (Active("ExitScreen"), Engine.QuitRequested));
		Session.Type("key escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void EscapeInTheMenuOpensTheQuitScreenThenQuits()
	{
		Session.Start();
		// Escape in the menu has no pause stage, so the first press opens the quit screen and the
		// second one quits.
		Session.Type("wait 1", "key escape");
		Assert.Equal((true, false, false), (Active("ExitScreen"), Active("PauseScreen"), Engine.QuitRequested));
		Session.Type("key escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TheEndScreenShowsTheRunsNewCandiesOneByOneInsteadOfTheStats()
	{
		Session.StartRun();
		for (int i = 0; i < 2; i++)
		{
			Session.WaitFor("Candy");
			Session.Type("wait 0.02", "enter Candy", "wait 0.5");
		}
		Assert.Equal(new[] { "Candy1_2", "Candy2_1" }, TheGame.instance.newCandies);
		Session.Die();
		// The end screen shows the first new candy at once, keeps it for a full second, shows the
		// second candy after two, and leaves the point label empty instead of counting stats.
		var display = Session.Object("CandyDisplay").renderer.material;
		Assert.Equal("Candy1_2", display.mainTexture.name);
		Session.Type("wait 1");
		Assert.Equal("Candy1_2", display.mainTexture.name);
		Session.Type("wait 1");
		Assert.Equal("Candy2_1", display.mainTexture.name);
		Assert.Equal("", Text("PointCount"));
	}
}
