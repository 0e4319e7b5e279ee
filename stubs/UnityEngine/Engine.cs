// Stand-in for the game engine's player loop: the host (the example and the tests) makes a scene,
// steps frames of 0.02 s, and feeds input and trigger messages. Messages are found by name through
// reflection, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static bool loading;
		internal static double time;
		static int frame;
		static double fixedTime;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static bool QuitRequested { get; internal set; }
		public static int ErrorCount { get; internal set; }
		public static List<GameObject> SceneObjects => objects;

		/// <summary>A fresh scene; objects made until Load get no messages, as a scene file being read.</summary>
		public static void NewScene()
		{
			objects.Clear(); invokes.Clear(); routines.Clear(); resources.Clear();
			time = fixedTime = 0; frame = 0;
			Time.timeScale = 1; Time.deltaTime = FrameTime;
			Input.Reset();
			PlayerPrefs.UseFile(null);
			QuitRequested = false; ErrorCount = 0;
			Prime31.GameCenterBinding.Reset();
			Prime31.GameCenterManager.Reset();
			loading = true;
		}

		public static void Load()
		{
			loading = false;
			foreach (var g in objects.ToArray()) if (g.active) g.Activated();
		}

		public static void MakePrefab(GameObject go)
		{
			objects.Remove(go);
			go.isAsset = true;
			foreach (var child in go.transform.children) MakePrefab(child.gameObject);
		}

		public static void RegisterResource(string name, Object o) => resources[name] = o;
		public static void UsePrefsFile(string path) => PlayerPrefs.UseFile(path);
		public static void PressKey(string key) => Input.pressed.Add(key);
		public static void SetAxis(float horizontal) => Input.horizontal = horizontal;
		public static void SetAcceleration(Vector3 a) => Input.acceleration = a;
		public static void SetTouchCount(int n) => Input.touchCount = n;

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !QuitRequested; i--) Step();
		}

		public static void Step()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			Input.NewFrame();
			StartNew(Running(false));
			for (fixedTime += Time.deltaTime; fixedTime >= FrameTime - 1e-6; fixedTime -= FrameTime)
				foreach (var b in Running(true)) if (Runs(b)) Message(b, "FixedUpdate");
			foreach (var b in Running(true)) if (Runs(b)) Message(b, "Update");
			RunInvokes();
			foreach (var r in routines.ToArray())
				if (routines.Contains(r) && frame >= r.frame && time >= r.time - 1e-6) Advance(r);
		}

		static void StartNew(IEnumerable<Behaviour> behaviours)
		{
			foreach (var b in behaviours)
				if (!b.started && Runs(b)) { b.started = true; Message(b, "Start"); }
		}

		static Behaviour[] Running(bool started) =>
			objects.Where(g => g.active).SelectMany(g => g.components).OfType<Behaviour>()
				.Where(b => b.enabled && (!started || b.started)).ToArray();

		static bool Runs(Behaviour b) => b.gameObject.active && b.enabled && !b.gameObject.isAsset;

		static void RunInvokes()
		{
			var due = invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).ToList();
			foreach (var i in due)
			{
				if (!invokes.Contains(i)) continue;
				if (i.rate < 0) invokes.Remove(i); else i.due += Math.Max(i.rate, FrameTime / 2);
				if (!Message(i.target, i.method))
					Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		/// <summary>The trigger message between two objects: each receives the other's collider.</summary>
		public static void Trigger(string message, GameObject obj, GameObject other)
		{
			var a = obj.GetComponent<Collider>();
			var b = other.GetComponent<Collider>();
			// Unity sends trigger messages only when at least one collider is a trigger and a
			// Rigidbody is involved; this sends them whenever both objects are active with enabled
			// colliders.
			if (!a || !b || !a.enabled || !b.enabled || !obj.active || !other.active) return;
			StartNew(obj.components.Concat(other.components).OfType<Behaviour>().ToArray());
			foreach (var c in obj.components.OfType<Behaviour>().ToArray()) Message(c, message, b);
			foreach (var c in other.components.OfType<Behaviour>().ToArray()) Message(c, message, a);
		}

		/// <summary>Calls the method of that name, private ones too; one that returns IEnumerator starts as a coroutine.</summary>
		internal static bool Message(Behaviour target, string name, object arg = null)
		{
			var m = Find(target.GetType(), name, arg != null);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
			try
			{
				var result = m.Invoke(target, args);
				if (result is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogError(target.GetType().Name + "." + name + ": " + ex.InnerException);
			}
			return true;
		}

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			var key = (type, name + withArg);
			if (methods.TryGetValue(key, out var found)) return found;
			var all = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
				all.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1));
			found = all.OrderBy(m => m.GetParameters().Length == (withArg ? 1 : 0) ? 0 : 1).FirstOrDefault();
			return methods[key] = found;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg)) return arg;
			if (arg is string s)
				return type.IsEnum ? Enum.Parse(type, s) : System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
			return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
		{
			var r = new Routine { owner = owner, body = e };
			routines.Add(r);
			Advance(r);
			// The returned Coroutine is a fresh object not tied to the routine, unlike Unity's
			// handle.
			return new Coroutine();
		}

		static void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception ex) { Debug.LogError("Coroutine: " + ex); more = false; }
			if (!more) { routines.Remove(r); return; }
			r.frame = frame + 1;
			// Any yield other than WaitForSeconds resumes on the next frame; Unity would wait for
			// a yielded Coroutine to finish, which this does not.
			r.time = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		internal class Invocation
		{
			internal readonly MonoBehaviour target;
			internal readonly string method;
			internal readonly float rate;
			internal double due;

			internal Invocation(MonoBehaviour target, string method, float delay, float rate)
			{
				this.target = target; this.method = method; this.rate = rate; due = time + delay;
			}
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int frame;
			internal double time;
		}
	}
}
