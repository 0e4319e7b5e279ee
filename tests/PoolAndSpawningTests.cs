/*
 * Checks the scene's shared object pool and the two formation spawners inside a started session,
 * then Game Center reporting. Each test starts with Session.Start or Session.StartRun and advances
 * the engine with Engine.Step or Engine.Run, so the pool and the spawners have run before their
 * state is read. The checks cover how pooled objects keep their identity, active flag and parent,
 * and how spawned pieces land under their handler and go back to the pool. They also cover how the
 * spawn delay follows the game speed, how candy gets its save name and points, and how a zone
 * change repaints the walls.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The game's pool and obstacle spawner, and the Game Center join, in the example's scene.</summary>
public class PoolAndSpawningTests
{
	[Fact]
	public void PoolHandsBackTheSameInstanceNamedAsItsPrefabAndMakesMoreWhenEmpty()
	{
		Session.Start();
		Engine.Step();
		var pool = ObjectPool.instance;
		var coin = pool.GetObjectForType("Coin");
		Assert.Equal("Coin", coin.name);
		Assert.True(coin.active);
		Assert.Null(coin.transform.parent);

		// Pooling deactivates the object and moves it under the pool's transform, and the next
		// request for that type returns the same instance, so objects are reused and not rebuilt.
		pool.PoolObject(coin);
		Assert.False(coin.active);
		Assert.Same(pool.transform, coin.transform.parent);
		Assert.Same(coin, pool.GetObjectForType("Coin"));

		// The pooled coin has just been taken out again, so these ten requests must each produce a
		// new object. Distinct over all eleven shows that no instance is handed out twice, and
		// each new one is active and carries the bare prefab name.
		var more = Enumerable.Range(0, 10).Select(i => pool.GetObjectForType("Coin")).Append(coin).ToList();
		Assert.Equal(11, more.Distinct().Count());
		Assert.All(more, c => Assert.True(c.active && c.name == "Coin"));
	}

	[Fact]
	public void SpawnedFormationsComeFromThePoolUnderTheHandlerAndPoolChildrenEmptiesIt()
	{
		Session.StartRun();
		// Three seconds of running give both spawners time to place at least one formation under
		// their handlers.
		Engine.Run(3);
		var handler = GameObject.Find("FormationHandler(Clone)").transform;
		var background = GameObject.Find("BackgroundFormationHandler(Clone)").transform;
		Assert.True(handler.childCount > 0);
		Assert.Contains(handler.Cast<Transform>(), c => c.name == "Wall");
		Assert.True(background.childCount > 0);
		// The children are copied to a list first, because pooling reparents them and the
		// handler's own child list empties.
		var pieces = handler.Cast<Transform>().ToList();

		// PoolChildren on each handler sends every child back to the pool, which leaves both
		// handlers with no children and every saved piece inactive.
		handler.GetComponent<Spawning>().PoolChildren();
		background.GetComponent<BackgroundSpawning>().PoolChildren();
		Assert.Equal(0, handler.childCount);
		Assert.Equal(0, background.childCount);
		Assert.All(pieces, p => Assert.False(p.gameObject.active));
	}

	[Fact]
	public void SpawnDelayShrinksWithTheSpeedAndStartSpawningResetsIt()
	{
		Session.StartRun();
		var spawning = GameObject.Find("FormationHandler(Clone)").GetComponent<Spawning>();
		// Right after the run starts, the delay is the base value of 4 seconds.
		Assert.Equal(4f, (float)Session.Private(spawning, "spawnDelay"));
		Engine.Run(10.1f);
		// Just over 10 seconds of running divides the delay by the speed factor exactly once. For
		// example, a factor of 1.25 would give 3.2, checked to four decimals.
		Assert.Equal(4f / TheGame.instance.speedIncreasePercentage, (float)Session.Private(spawning, "spawnDelay"), 4);
		// This only holds when the scene's speed factor is greater than 1.
		Assert.True((float)Session.Private(spawning, "spawnDelay") < 4f);

		spawning.StopSpawning();
		// Stopping and then starting again puts the delay back to 4, whatever speed has been
		// reached.
		spawning.StartSpawning();
		Assert.Equal(4f, (float)Session.Private(spawning, "spawnDelay"));
	}

	[Fact]
	public void SpawnedCandyCarriesASaveNameAndPoints()
	{
		Session.StartRun();
		var candy = Session.WaitFor("Candy").GetComponent<Collect>();
		Assert.Matches(@"^Candy[1-5]_[1-4]$", (string)Session.Private(candy, "saveName"));
		// In a name such as Candy3_2, the character at index 5 is the kind digit, and subtracting
		// '0' turns it into 3. That kind's points are then 100 × 3 = 300.
		int kind = ((string)Session.Private(candy, "saveName"))[5] - '0';
		Assert.Equal(100 * kind, (int)Session.Private(candy, "points"));
	}

	[Fact]
	public void ZoneChangeRepaintsThePanelsUnderTheHandler()
	{
		Session.StartRun();
		Engine.Run(3);
		var handler = GameObject.Find("FormationHandler(Clone)");
		var walls = handler.transform.Cast<Transform>().Where(c => c.name == "Wall").ToList();
		Assert.All(walls, w => Assert.Equal("Zone1", w.renderer.material.mainTexture.name));

		// curZone counts from zero, so the value 2 picks the Zone3 wall textures and the Cap3
		// texture on each wall's first child.
		TheGame.instance.curZone = 2;
		handler.GetComponent<Spawning>().ZoneChange();
		Assert.All(walls, w => Assert.Equal("Zone3", w.renderer.material.mainTexture.name));
		Assert.All(walls, w => Assert.Equal("Cap3", w.GetComponent<PanelZoneChanger>().transform.GetChild(0).renderer.material.mainTexture.name));
	}

	[Fact]
	public void AnAchievementIsReportedToGameCenterOnce()
	{
		Session.Start();
		Engine.Step();
		DataManager.instance.ReportAchievement("tt_points1");
		// The achievement is reported twice here but appears only once among the Game Center
		// reports, and it is recorded in completedAchievements.
		DataManager.instance.ReportAchievement("tt_points1");
		Assert.Single(GameCenterBinding.reportedAchievements, a => a.id == "tt_points1");
		Assert.Contains("tt_points1", DataManager.instance.completedAchievements);
	}
}
