// The start: builds the scene, then runs the engine's loop on commands typed one a line.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Scene.Build must run first: its NewScene call resets the prefs file and the input, so the
	/// flags applied after it stick, and Load wakes the objects only once the chosen prefs file is
	/// in place.
	/// </summary>
	public static void Main(string[] args)
	{
		Scene.Build();
		// Arguments go in flag and value pairs; an unknown flag is skipped along with its value,
		// and a trailing flag without a value is ignored.
		for (int i = 0; i + 1 < args.Length; i += 2)
			if (args[i] == "--prefs") Engine.UsePrefsFile(args[i + 1]);
			else if (args[i] == "--seed") UnityEngine.Random.seed = int.Parse(args[i + 1]);
		Engine.Load();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Commands.Run(line);
	}
}

public static class Commands
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	static readonly Type[] Base = { typeof(UnityEngine.Object), typeof(Component), typeof(MonoBehaviour) };

	public static void Run(string line)
	{
		// Repeated spaces give no empty words, and a blank line returns before it is echoed.
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		Console.WriteLine("> " + line);
		try
		{
			switch (a[0])
			{
				// Steps round(seconds / 0.02) frames: wait 1 runs 50 frames, and wait 0.005 runs
				// none.
				case "wait": Engine.Run(float.Parse(a[1], Inv)); break;
				case "key": Engine.PressKey(a[1]); Engine.Step(); break;
				// axis puts the balls on their keyboard path and tilt puts them back on the
				// accelerometer, so whichever command came last decides their input.
				case "axis": Engine.SetAxis(float.Parse(a[1], Inv)); Keyboard(true); break;
				case "tilt": Engine.SetAcceleration(new Vector3(0, float.Parse(a[1], Inv), 0)); Keyboard(false); break;
				case "touches": Engine.SetTouchCount(int.Parse(a[1])); break;
				case "send": Find(a[1]).SendMessage(a[2], a.Length > 3 ? a[3] : null); break;
				case "hide": NGUITools.SetActive(Find(a[1]), false); break;
				case "enter": case "stay": case "exit":
					// Uses the game's player ball while it is active, else whatever
					// GameObject.Find gives for AtomBall, and with neither the command fails.
					var ball = TheGame.instance && TheGame.instance.playerBall && TheGame.instance.playerBall.gameObject.active
						? TheGame.instance.playerBall.gameObject : GameObject.Find("AtomBall") ?? throw new Exception("no active player ball");
					Engine.Trigger("OnTrigger" + char.ToUpper(a[0][0]) + a[0].Substring(1), Find(a[1]), ball);
					break;
				// Tries an active object first, then any scene object of that name, inactive ones
				// too; Find then only supplies the error.
				case "show": Show(GameObject.Find(a[1]) ?? Engine.SceneObjects.FirstOrDefault(g => g.name == a[1]) ?? Find(a[1])); break;
				case "pref":
					int i = PlayerPrefs.GetInt(a[1]);
					float f = PlayerPrefs.GetFloat(a[1]);
					// Prints the integer form when both reads give the same number, else the float
					// in invariant form.
					Console.WriteLine(a[1] + " = " + (PlayerPrefs.HasKey(a[1]) ? (i == f ? i.ToString() : f.ToString(Inv)) : "(not set)"));
					break;
				default: Console.WriteLine("unknown command: " + a[0]); break;
			}
		}
		catch (Exception e)
		{
			// A missing argument or an unparsable number reports bad arguments; other failures
			// print their message, and reading goes on.
			Console.WriteLine(e is IndexOutOfRangeException || e is FormatException ? "bad arguments: " + line : e.Message);
		}
	}

	/// <summary>Puts the player balls on their keyboard path (the editor's setting) or on the accelerometer.</summary>
	static void Keyboard(bool on)
	{
		// Switches every BallControl in the scene list, including those on inactive objects; the
		// Where drops objects without one through the object's bool conversion.
		foreach (var control in Engine.SceneObjects.Select(g => g.GetComponent<BallControl>()).Where(c => c)) control.simulateAccelerometer = on;
	}

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new Exception("no active object named " + name);

	/// <summary>The object's active flag, position and scale, then one line a component with its
	/// public state of simple types, and the names of the objects it refers to.</summary>
	static void Show(GameObject go)
	{
		Console.WriteLine($"{go.name}: active {go.active}, position {Format(go.transform.position)}, scale {Format(go.transform.localScale)}");
		foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Lists public instance fields and index-free properties, leaving out those declared
			// on Object, Component or MonoBehaviour; a value that throws or cannot be shown
			// becomes null, and its member is dropped.
			var members = c.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public)
				.Where(m => (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0) && !Base.Contains(m.DeclaringType) && m.Name != "material")
				.Select(m => (m.Name, Value: Value(c, m))).Where(m => m.Value != null);
			Console.WriteLine($"  {c.GetType().Name}: " + string.Join(", ", members.Select(m => m.Name + " " + m.Value)));
		}
	}

	static string Value(Component c, MemberInfo m)
	{
		try { return Format(m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c)); }
		catch (Exception) { return null; }
	}

	/// <summary>
	/// Arms are tried in order, so strings, materials and dictionaries are caught before the wider
	/// Object and IEnumerable arms; zero floats, negative zero too, print as 0, and unknown types
	/// give null.
	/// </summary>
	static string Format(object v) => v switch
	{
		null => "null",
		string s => '"' + s + '"',
		float f => f == 0 ? "0" : f.ToString("0.###", Inv),
		double d => d.ToString("0.###", Inv),
		Vector3 p => $"({Format(p.x)}, {Format(p.y)}, {Format(p.z)})",
		Color k => $"RGBA({Format(k.r)}, {Format(k.g)}, {Format(k.b)}, {Format(k.a)})",
		Bounds b => Format(b.size),
		Material mat => mat.name + (mat.mainTexture ? "/" + mat.mainTexture.name : ""),
		UnityEngine.Object o => o.name,
		SmoothMoves.TextureSearchReplace t => Format(t.replaceTexture),
		IDictionary d => List(d.Keys.Cast<object>().Select(k => k + ": " + Format(d[k])).OrderBy(s => s), "{", "}"),
		IEnumerable e => List(e.Cast<object>().Select(Format), "[", "]"),
		_ when v.GetType().IsPrimitive || v.GetType().IsEnum => Convert.ToString(v, Inv),
		_ => null,
	};

	/// <summary>A collection of simple values; a long one by its count.</summary>
	static string List(System.Collections.Generic.IEnumerable<string> items, string open, string close)
	{
		var all = items.ToList();
		// Gives null if any item failed, including a dictionary entry whose value failed and so
		// ends in ': '; more than 30 items print as a count, so the costume lists show as [173
		// items].
		return all.Any(i => i == null || i.EndsWith(": ")) ? null : all.Count > 30 ? $"{open}{all.Count} items{close}" : open + string.Join(", ", all) + close;
	}
}
