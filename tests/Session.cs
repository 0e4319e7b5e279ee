using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>The example's scene, driven by typed commands as a user drives the program.</summary>
static class Session
{
	/// <summary>A new start of the program: the scene with the given saved values (key, value, ...).</summary>
	public static void Start(params object[] saved) => StartWith(null, saved);

	/// <summary>A new start that keeps its saved values in the file, as the example's `--prefs` does.</summary>
	public static void StartWith(string prefs, params object[] saved)
	{
		Scene.Build();
		Engine.UsePrefsFile(prefs);
		UnityEngine.Random.seed = 1;
		for (int i = 0; i < saved.Length; i += 2) PlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]);
		Engine.Load();
	}

	/// <summary>A start with the intro seen, through the title and into a run.</summary>
	public static void StartRun(params object[] saved)
	{
		Start(saved.Concat(new object[] { "IntroPlayed", 1 }).ToArray());
		Type("wait 1", "send TheGame RemoveIntro", "wait 4", "send TheGame RunGame", "wait 0.6");
	}

	/// <summary>Runs the commands and returns what the program printed.</summary>
	public static string Type(params string[] lines)
	{
		var before = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { foreach (var line in lines) Commands.Run(line); }
		finally { Console.SetOut(before); }
		return output.ToString();
	}

	/// <summary>Waits in steps of 0.1 s, up to the limit, until the named object is active in the scene.</summary>
	public static GameObject WaitFor(string name, float limit = 120)
	{
		for (float t = 0; t < limit; t += 0.1f)
		{
			var go = GameObject.Find(name);
			if (go && (!go.GetComponent<Poolable>() || go.transform.position.y > -10)) return go;
			Engine.Run(0.1f);
		}
		throw new Exception(name + " did not come up");
	}

	/// <summary>Waits for the next portals and dies through them, their PortalB still below the band,
	/// until the end screen comes up.</summary>
	public static void Die()
	{
		for (float t = 0; GameObject.Find("PortalA") && t < 120; t += 0.1f) Engine.Run(0.1f);
		WaitFor("PortalA");
		Type("wait 0.02", "enter PortalA", "wait 2.1");
	}

	/// <summary>The scene's object of that name, active or not.</summary>
	public static GameObject Object(string name) => Engine.SceneObjects.First(g => g.name == name);

	public static T Get<T>(string name) where T : Component => Object(name).GetComponent<T>();

	/// <summary>A field of a script that the scripts keep private.</summary>
	public static object Private(object target, string field)
	{
		for (var t = target.GetType(); t != null; t = t.BaseType)
		{
			var f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (f != null) return f.GetValue(target);
		}
		throw new MissingFieldException(field);
	}
}
