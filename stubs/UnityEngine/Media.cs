// Stand-in for the Unity engine: animation clips that play for their length, audio that keeps its
// state (nothing sounds), renderers, materials, textures, cameras, lights and meshes. Nothing draws.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
	public enum HideFlags { None = 0, DontSave = 52 }

	// A named placeholder with a length; made by the host, which lays out the scenes.
	public class AnimationClip : Object
	{
		internal static Dictionary<string, float> lengths = new Dictionary<string, float>();
		public float length { get; private set; }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; lengths[name] = length; }
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public int layer;
		public float speed = 1;
		public float length { get; internal set; }
		internal float started = -1;
	}

	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					float length;
					AnimationClip.lengths.TryGetValue(name, out length);
					states[name] = s = new AnimationState { name = name, length = length };
				}
				return s;
			}
		}
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in states.Values)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.started = -1;
			if (!IsPlaying(name)) s.started = Time.time;
			// This returns true even for a name with no clip, which gets a zero-length state that
			// never counts as playing. Unity returns false when the clip does not exist.
			return true;
		}
		public bool IsPlaying(string name)
		{
			AnimationState s;
			if (!states.TryGetValue(name, out s) || s.started < 0) return false;
			return wrapMode == WrapMode.Loop || Time.time - s.started < s.length / System.Math.Max(0.0001f, System.Math.Abs(s.speed));
		}
		// The clip started last that is still playing, for the host's "where".
		public string playing
		{
			get
			{
				AnimationState best = null;
				foreach (AnimationState s in states.Values)
					if (IsPlaying(s.name) && (best == null || s.started > best.started)) best = s;
				return best == null ? null : best.name;
			}
		}
		internal Animation CloneStates()
		{
			Animation a = (Animation)MemberwiseClone();
			a.states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> p in states)
				a.states[p.Key] = new AnimationState { name = p.Value.name, layer = p.Value.layer, speed = p.Value.speed, length = p.Value.length };
			return a;
		}
		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public float volume = 1;
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Pause, even after a clip that does not loop has ended,
		/// whereas Unity clears it when such a clip finishes.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
		/// <summary>
		/// No object is created here, whereas Unity spawns a temporary game object to play the
		/// clip.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { if (mat == null) mat = new Material(); return mat; } set { mat = value; } }
		internal Renderer CloneMaterial()
		{
			Renderer r = (Renderer)MemberwiseClone();
			if (mat != null) r.mat = new Material { name = mat.name, mainTexture = mat.mainTexture };
			return r;
		}
	}

	public static class Resources
	{
		static Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();
		// Every asset is a blank placeholder texture of the asked name.
		public static Object Load(string path)
		{
			Texture2D t;
			if (!loaded.TryGetValue(path, out t)) loaded[path] = t = new Texture2D(path);
			return t;
		}
		/// <summary>
		/// Asking for any type that is not a texture gives null here, since every path loads a
		/// Texture2D.
		/// </summary>
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv;
		public Vector2[] uv2;
	}
}
