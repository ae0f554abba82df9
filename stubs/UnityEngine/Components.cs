// Stand-in for Unity's components and assets: each keeps its state; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material(); }
	public class TextMesh : Component { public string text; }
	public class Camera : Component { public float fieldOfView = 60; }
	public class Collider : Component { }
	public class SphereCollider : Collider { public float radius = 0.5f; }

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AnimationState { public bool enabled; }
	public class Animation : Component {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// Any name gets a state, made on first use, unlike Unity, which returns null for a clip
		/// the component lacks.
		/// </summary>
		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public static class GUI {
		public static void BeginGroup(Rect position) { }
		public static void Box(Rect position, Texture image) { }
		public static void EndGroup() { }
	}
}
