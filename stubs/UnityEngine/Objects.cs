// Stand-in for the game engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), with Unity 3 semantics and no renderer or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// GameObjects register themselves with Engine when built and keep their components, the
	/// Transform first. Activation, enabling and AddComponent send Awake and OnEnable through
	/// Engine.Message, but only on live objects, which are neither assets nor built while Engine is
	/// loading. Instantiate copies a whole hierarchy through Copier, points copied references at
	/// the copies and then activates the new objects.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// True for any non-null reference, unlike Unity, where a destroyed object also converts to
		/// false.
		/// </summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

		public static Object Instantiate(Object original) => Copier.Copy(original, null, null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Copier.Copy(original, position, rotation);

		/// <summary>
		/// Includes components on inactive objects and on assets, unlike Unity, which returns only
		/// those on active objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.objects.SelectMany(g => g.components).OfType<T>().ToArray();

		/// <summary>
		/// Gives the name alone, where Unity adds the type in brackets.
		/// </summary>
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		bool _active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		internal bool live => !isAsset && !Engine.loading;

		public bool active
		{
			get => _active;
			set
			{
				if (_active == value) return;
				_active = value;
				if (!live) return;
				if (value) Activated(); else Deactivated();
			}
		}

		internal void Activated()
		{
			foreach (var b in components.OfType<Behaviour>().ToArray())
			{
				if (!_active) break;
				if (!b.awoken) { b.awoken = true; Engine.Message(b, "Awake"); }
				if (_active && b.enabled && !b.live) { b.live = true; Engine.Message(b, "OnEnable"); }
			}
		}

		void Deactivated()
		{
			Engine.routines.RemoveAll(r => r.owner.gameObject == this);
			foreach (var b in components.OfType<Behaviour>().ToArray())
				if (b.live) { b.live = false; Engine.Message(b, "OnDisable"); }
		}

		/// <summary>Children first, so that what an object hides in its own OnEnable stays hidden.</summary>
		public void SetActiveRecursively(bool state)
		{
			foreach (var child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
			active = state;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Copier.FillEmptyCollections(c);
			if (live && _active && c is Behaviour b)
			{
				b.awoken = true;
				Engine.Message(b, "Awake");
				if (_active && b.enabled && !b.live) { b.live = true; Engine.Message(b, "OnEnable"); }
			}
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal void RemoveComponent(Component c) => components.Remove(c);

		public void SendMessage(string methodName) => SendMessage(methodName, null);

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (var b in components.OfType<Behaviour>().ToArray())
				received |= Engine.Message(b, methodName, value);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();

		/// <summary>
		/// Matches the whole name only, where Unity also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.active && g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		/// <summary>
		/// Searches inactive children too, unlike Unity, which skips inactive objects here.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			var own = GetComponent<T>();
			if (own) return own;
			foreach (var child in transform.children)
			{
				var found = child.GetComponentInChildren<T>();
				if (found) return found;
			}
			return null;
		}

		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.camera;
		public Animation animation => gameObject.animation;
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken, live, started;

		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (!gameObject.live || !gameObject.active) return;
				if (value && !live)
				{
					if (!awoken) { awoken = true; Engine.Message(this, "Awake"); }
					live = true;
					Engine.Message(this, "OnEnable");
				}
				else if (!value && live) { live = false; Engine.Message(this, "OnDisable"); }
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation(this, methodName, time, -1));

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Invocation(this, methodName, time, repeatRate));

		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.target == this);

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		/// <summary>
		/// Returns null, unlike Unity, which returns a Coroutine for the started routine.
		/// </summary>
		public Coroutine StartCoroutine(string methodName)
		{
			Engine.Message(this, methodName);
			return null;
		}

		public static void print(object message) => Debug.Log(message);
	}

	public enum Space { World, Self }

	/// <summary>Position only: a child's world position is its parent's plus its own local one.</summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}

		public Quaternion localRotation
		{
			get => Quaternion.Euler(eulerAngles);
			set => eulerAngles = value.eulerAngles;
		}

		public Transform parent
		{
			get => _parent;
			set
			{
				var world = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void Translate(Vector3 translation) => position += translation;

		/// <summary>
		/// relativeTo is ignored, unlike Unity, where Space.Self moves along the object's own
		/// rotated axes.
		/// </summary>
		public void Translate(float x, float y, float z, Space relativeTo) => position += new Vector3(x, y, z);

		// By index at each step, as the engine does: a loop that re-parents children sees the shifted list.
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < children.Count; i++) yield return children[i];
		}
	}

	/// <summary>Instantiate's deep copy: serialized fields pointing inside the copied hierarchy point at the copies.</summary>
	static class Copier
	{
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			var root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var made = new List<GameObject>();
			var copy = CopyTree(root, null, map, made);
			copy.name = root.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
			foreach (var pair in map.ToArray())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
			if (!Engine.loading)
				foreach (var g in made) if (g.active) g.Activated();
			return map[original];
		}

		static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			var to = new GameObject(from.name) { tag = from.tag };
			made.Add(to);
			to.active = from.active;
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localScale = from.transform.localScale;
			to.transform.eulerAngles = from.transform.eulerAngles;
			foreach (var c in from.components)
			{
				if (c is Transform) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				to.Attach(cc);
				map[c] = cc;
				if (c is Behaviour b) ((Behaviour)cc).enabled = b.enabled;
			}
			foreach (var child in from.transform.children) CopyTree(child.gameObject, to.transform, map, made);
			return to;
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (var t = type; t != typeof(Component) && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly)
						yield return f;
		}

		static void CopyFields(Component from, Object to, Dictionary<Object, Object> map)
		{
			foreach (var f in SerializedFields(from.GetType()))
			{
				var value = f.GetValue(from);
				if (Copyable(f.FieldType)) f.SetValue(to, Remap(value, map));
			}
		}

		static bool Copyable(Type t) =>
			t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray ||
			(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) ||
			(t.IsDefined(typeof(SerializableAttribute)) && t.Assembly != typeof(object).Assembly);

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out var c) ? c : o;
			if (value is Array a)
			{
				var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		/// <summary>As the engine's loader does, serialized arrays and lists start empty rather than null.</summary>
		internal static void FillEmptyCollections(Component c)
		{
			foreach (var f in SerializedFields(c.GetType()))
				if (f.GetValue(c) == null && (f.FieldType.IsArray || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
		}
	}
}
