// Stand-in for the game engine's built-in components and assets. They hold state; nothing is drawn,
// simulated by physics or heard. Art and sound are blank placeholders with a name.
namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1);

		public Material(string name) { this.name = name; }

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Bounds bounds;
		public Material sharedMaterial;
		bool ownMaterial;

		/// <summary>As in the engine, the first read makes this renderer's own copy of a shared material.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial) sharedMaterial = sharedMaterial == null ? new Material("Default") : new Material(sharedMaterial);
				ownMaterial = true;
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = false; }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>Nothing moves by physics: velocity is only held.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>A clip plays for its length in real time, then stops unless it loops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		public float time;
		public bool isPlaying { get; private set; }
		bool paused;

		void Awake()
		{
			if (playOnAwake) Play();
		}

		/// <summary>After Pause, Play goes on from where it stopped.</summary>
		public void Play()
		{
			if (clip == null) return;
			if (!paused) time = 0;
			paused = false;
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = paused = false;
			time = 0;
		}

		public void Pause()
		{
			if (!isPlaying) return;
			isPlaying = false;
			paused = true;
		}

		void Update()
		{
			if (!isPlaying) return;
			time += Engine.FrameTime;
			if (time < clip.length) return;
			time = 0;
			isPlaying = loop;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;

		/// <summary>Removes the particles shown, which ends the effect.</summary>
		public void Clear() => isPlaying = false;
	}

	public class Camera : Behaviour
	{
		public float aspect = 2f / 3f;
		public float orthographicSize = 5;

		public static Camera mainCamera
		{
			get
			{
				var go = Engine.objects.Find(g => g.active && g.tag == "MainCamera");
				return go ? go.camera : null;
			}
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}
}
