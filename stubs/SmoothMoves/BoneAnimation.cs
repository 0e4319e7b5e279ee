// Stand-in for the SmoothMoves plug-in's BoneAnimation: a clip "plays" for clipLength seconds of game time;
// bone textures are remembered per bone; trigger messages reaching this object go to the registered delegates.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	public delegate void ColliderTriggerDelegate(ColliderTriggerEvent triggerEvent);

	public class ColliderTriggerEvent
	{
		public enum TRIGGER_TYPE { onTriggerEnter, onTriggerStay, onTriggerExit }
		public TRIGGER_TYPE triggerType;
	}

	public class BoneAnimation : MonoBehaviour
	{
		/// <summary>How long each clip plays, in seconds of game time.</summary>
		public float clipLength = 1f;
		/// <summary>The clip last played.</summary>
		public string clip;
		/// <summary>The entry each bone shows, by bone name.</summary>
		public Dictionary<string, TextureSearchReplace> boneTextures = new Dictionary<string, TextureSearchReplace>();
		float timeLeft;
		ColliderTriggerDelegate triggerDelegates;

		public bool isPlaying => timeLeft > 1e-4f;  // a rounding error's slack over summed frame times
		public bool IsPlaying(string clipName) => isPlaying && clip == clipName;
		public void Play(string clipName) { clip = clipName; timeLeft = clipLength; }
		public void CrossFade(string clipName) => Play(clipName);
		public void ReplaceBoneTexture(string boneName, TextureSearchReplace entry) => boneTextures[boneName] = entry;
		public void RegisterColliderTriggerDelegate(ColliderTriggerDelegate d) => triggerDelegates += d;

		void Update() { if (timeLeft > 0f) timeLeft -= Time.deltaTime; }

		void OnTriggerEnter(Collider other) => Report(ColliderTriggerEvent.TRIGGER_TYPE.onTriggerEnter);
		void OnTriggerStay(Collider other) => Report(ColliderTriggerEvent.TRIGGER_TYPE.onTriggerStay);
		void OnTriggerExit(Collider other) => Report(ColliderTriggerEvent.TRIGGER_TYPE.onTriggerExit);
		void Report(ColliderTriggerEvent.TRIGGER_TYPE type) => triggerDelegates?.Invoke(new ColliderTriggerEvent { triggerType = type });
	}
}
