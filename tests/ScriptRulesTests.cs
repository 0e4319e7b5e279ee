/*
 * Checks UpgradeBars and Dimmer, each on a fresh scene: reset with Engine.NewScene, build objects
 * with Make, set fields, call Engine.Load, then step time with Engine.Run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Rules of single scripts, on the engine stand-in, with no scene from the example.</summary>
public class ScriptRulesTests
{
	/// <summary>
	/// A null parent leaves the new object at the scene root.
	/// </summary>
	static T Make<T>(string name, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	[Fact]
	public void UpgradeBarsHideAtFirstEnableStayWithinZeroToTenAndSaveUnderTheirName()
	{
		Engine.NewScene();
		var bars = Make<UpgradeBars>("Bars");
		for (int i = 0; i < 3; i++) Make<UISprite>("Bar" + i, bars.transform);
		Engine.Load();
		Assert.False(bars.gameObject.active);
		Assert.False(bars.transform.GetChild(2).gameObject.active);

		// Twelve increments must stop at the cap of 10.
		for (int i = 0; i < 12; i++) bars.IncrementUp();
		Assert.Equal(10, bars.upgradeValue);
		Assert.Equal(10, PlayerPrefs.GetInt("Bars"));
		// Nine decrements leave upgradeValue at 1, so only child 0 shows baron.
		for (int i = 0; i < 9; i++) bars.IncrementDown();
		Assert.Equal(new[] { "baron", "baroff", "baroff" },
			new[] { 0, 1, 2 }.Select(i => bars.transform.GetChild(i).GetComponent<UISprite>().spriteName));
		// Three more decrements from 1 must stop at 0, not reach -2.
		for (int i = 0; i < 3; i++) bars.IncrementDown();
		Assert.Equal(0, bars.upgradeValue);

		// SetVolumes reads back the value saved under the object's name.
		PlayerPrefs.SetInt("Bars", 2);
		bars.SetVolumes();
		Assert.Equal(2, bars.upgradeValue);
	}

	[Fact]
	public void DimmerDimsOnGameTimeFreezesWithTimeAndStopsWhenDisabled()
	{
		Engine.NewScene();
		var dimmer = Make<Dimmer>("Light");
		Scene.Set(dimmer, "dimSpeed", 1f);
		Scene.Set(dimmer, "dimAmount", 2f);
		dimmer.transform.localScale = new Vector3(5, 5, 1);
		Engine.Load();

		// Starting from x = 5 with dimAmount 2 per second, one second gives 3.
		Engine.Run(1);
		Assert.Equal(3f, dimmer.transform.localScale.x, 3);
		Time.timeScale = 0;
		Engine.Run(3);
		Assert.Equal(3f, dimmer.transform.localScale.x, 3);
		Time.timeScale = 1;
		Engine.Run(1);
		Assert.Equal(1f, dimmer.transform.localScale.x, 3);
		// Another second would give -1, but the scale stops at zero.
		Engine.Run(1);
		Assert.Equal(Vector3.zero, dimmer.transform.localScale);

		// A disabled object gets no updates, so the reset scale of 5 stays.
		dimmer.gameObject.active = false;
		dimmer.transform.localScale = new Vector3(5, 5, 1);
		Engine.Run(2);
		Assert.Equal(5f, dimmer.transform.localScale.x, 3);
	}
}
