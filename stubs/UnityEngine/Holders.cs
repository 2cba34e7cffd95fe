// Stands in for the Unity engine's rendering, audio and animation components and Debug/Gizmos. There
// are no pixels and no sound: these hold their values; Animation fires its clip's events.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		bool instanced;

		public bool enabled = true;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { shared = new Material[] { value }; instanced = false; }
		}

		/// <summary>The renderer's own copy of its materials, made on first use, as in Unity.</summary>
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					shared = (Material[])shared.Clone();
					for (int i = 0; i < shared.Length; i++)
						if (shared[i] != null) shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
					instanced = true;
				}
				return shared;
			}
			set { shared = value; instanced = true; }
		}

		public Material material
		{
			get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
			set { shared = new Material[] { value }; instanced = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Color color = Color.white;
		public Vector2 mainTextureOffset;

		/// <summary>
		/// Unity's Material has no parameterless constructor and needs a shader or a source
		/// material; here this makes a blank white material with an empty name.
		/// </summary>
		public Material() { name = ""; }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds; the host may set it.</summary>
		public float length { get; set; }
		/// <summary>
		/// Every new clip lasts one second until the host sets length; in Unity length is read-only
		/// and comes from the audio data.
		/// </summary>
		public AudioClip() { name = ""; length = 1; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	/// <summary>isPlaying follows Play, Stop and PlayOneShot over the clip's length (real time).</summary>
	public class AudioSource : Behaviour
	{
		bool playing;
		double end;

		public AudioClip clip;
		public float volume = 1, panLevel = 1, minDistance = 1;
		public bool loop, playOnAwake = true;
		public int priority = 128;

		internal override void EngineAwake() { if (playOnAwake && clip != null) Play(); }

		public bool isPlaying { get { return playing && (loop && clip != null || Engine.realtime < end); } }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			end = Engine.realtime + clip.length;
		}
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) return;
			if (!isPlaying) playing = true;
			end = Math.Max(end, Engine.realtime + clip.length);
		}
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public AnimationClip() { name = ""; }
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	/// <summary>Play() sends each event of the clip to the GameObject once that much scaled time has passed.</summary>
	public class Animation : Behaviour
	{
		double start;
		int fired;
		bool playing;

		public AnimationClip clip;
		public bool isPlaying { get { return playing; } }

		public bool Play()
		{
			if (clip == null) return false;
			clip.events.Sort((a, b) => a.time.CompareTo(b.time));
			playing = true;
			start = Engine.time;
			fired = 0;
			return true;
		}
		public void Stop() { playing = false; }

		internal void Tick()
		{
			if (!playing || !enabledRaw || destroyed || !gameObject.activeRaw) return;
			while (playing && fired < clip.events.Count && Engine.time - start + 1e-6 >= clip.events[fired].time)
				gameObject.SendMessage(clip.events[fired++].functionName);
			if (fired >= clip.events.Count) playing = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Out.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Engine.Out.WriteLine("Warning: " + Text(message)); }
		public static void LogError(object message) { Engine.Out.WriteLine("Error: " + Text(message)); }
		/// <summary>
		/// Both bodies are empty: Unity draws these lines in the editor's Scene view, and here
		/// nothing is drawn.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

		static string Text(object message) { return message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture); }
	}

	/// <summary>Editor drawing: nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
