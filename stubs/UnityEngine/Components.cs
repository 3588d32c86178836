// Stand-in for the Unity engine (4.x API): the built-in components and assets the scripts use
// (rendering, animation, sound, physics, navigation, camera, light, particles), plain but stateful,
// the Android bridge and the UI button. Nothing is drawn or heard; JPEG encoding is handed on to
// the StbImageWriteSharp package.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material[] mats = new Material[0];
		[NonSerialized] bool own;

		/// <summary>The renderer's own copies of its materials, made on first use.</summary>
		public Material[] materials
		{
			get
			{
				if (!own)
				{
					for (int i = 0; i < mats.Length; i++) if (mats[i] != null) mats[i] = new Material(mats[i]);
					own = true;
				}
				return (Material[])mats.Clone();
			}
			set { mats = (Material[])value.Clone(); own = true; }
		}
		public Material material { get { return materials.Length > 0 ? mats[0] : null; } set { materials = new[] { value }; } }
		public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = (Material[])value.Clone(); own = false; } }
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { sharedMaterials = new[] { value }; } }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		public Texture mainTexture;
		Dictionary<string, Vector4> values = new Dictionary<string, Vector4>();

		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			shader = source.shader;
			mainTexture = source.mainTexture;
			values = new Dictionary<string, Vector4>(source.values);
		}

		public void SetFloat(string propertyName, float value) { values[propertyName] = new Vector4(value, 0, 0, 0); }
		public float GetFloat(string propertyName) { Vector4 v; return values.TryGetValue(propertyName, out v) ? v.x : 0; }
		public void SetColor(string propertyName, Color value) { values[propertyName] = new Vector4(value.r, value.g, value.b, value.a); }
		public void SetVector(string propertyName, Vector4 value) { values[propertyName] = value; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, Vector4> globals = new Dictionary<string, Vector4>();

		/// <summary>
		/// Any name yields a shader here, which is created and cached on first request. Unity's
		/// Shader.Find returns null when no shader of that name exists.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
		public static void SetGlobalFloat(string propertyName, float value) { globals[propertyName] = new Vector4(value, 0, 0, 0); }
		public static void SetGlobalVector(string propertyName, Vector4 vec) { globals[propertyName] = vec; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class WebCamTexture : Texture { }

	public class Texture2D : Texture
	{
		byte[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		/// <summary>Copies that part of the screen; nothing is rendered, so the pixels are opaque black.</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			for (int y = Math.Max(destY, 0); y < Math.Min(destY + (int)source.height, height); y++)
				for (int x = Math.Max(destX, 0); x < Math.Min(destX + (int)source.width, width); x++)
				{
					int i = (y * width + x) * 4;
					pixels[i] = pixels[i + 1] = pixels[i + 2] = 0;
					pixels[i + 3] = 255;
				}
		}

		/// <summary>A valid RGBA PNG of the texture's size.</summary>
		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream();
			WriteInt(header, width);
			WriteInt(header, height);
			header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			WriteChunk(png, "IHDR", header.ToArray());
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Fastest, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					z.Write(pixels, y * width * 4, width * 4);
				}
			WriteChunk(png, "IDAT", data.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// <summary>A baseline JPEG of the texture's size at quality 75, encoded by StbImageWriteSharp.</summary>
		public byte[] EncodeToJPG()
		{
			var rows = new byte[pixels.Length];
			for (int y = 0; y < height; y++) Array.Copy(pixels, y * width * 4, rows, (height - 1 - y) * width * 4, width * 4);
			var jpg = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WriteJpg(rows, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, jpg, 75);
			return jpg.ToArray();
		}

		static void WriteInt(Stream s, int v)
		{
			s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v);
		}

		static uint[] crcTable;

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			if (crcTable == null)
			{
				crcTable = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
					crcTable[n] = c;
				}
			}
			WriteInt(s, data.Length);
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			data.CopyTo(body, 4);
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			WriteInt(s, (int)(crc ^ 0xFFFFFFFF));
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers, PlayNow }

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1;
		public WrapMode wrapMode;
		public bool enabled;
		public float length { get { return clip.length; } }

		internal void Advance(float dt, WrapMode fallback)
		{
			time += speed * dt;
			WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : fallback != WrapMode.Default ? fallback : clip.wrapMode;
			if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
			{
				if (length > 0) time = ((time % length) + length) % length;
			}
			else if (mode == WrapMode.ClampForever) time = Mathf.Clamp(time, 0, length);
			else if (speed >= 0 ? time >= length : time <= 0) { enabled = false; time = 0; }
		}
	}

	/// <summary>Plays clips by name; each playing state's time advances by its speed every frame.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		internal List<AnimationState> states = new List<AnimationState>();
		[NonSerialized] List<string> queue = new List<string>();

		internal override void Cloned()
		{
			states = states.ConvertAll(s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed, wrapMode = s.wrapMode });
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip });
		}

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public bool isPlaying { get { return states.Exists(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play()
		{
			if (clip == null) return false;
			if (this[clip.name] == null) AddClip(clip, clip.name);
			return Play(clip.name);
		}

		/// <summary>Stops the others; the state goes on from its time (0 once it has stopped).</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState s in states) if (s != state && s.enabled) { s.enabled = false; s.time = 0; }
			state.enabled = true;
			return true;
		}

		/// <summary>
		/// Nothing is blended here: the named state starts at once and the others stop. Unity fades
		/// the weights over a default 0.3 seconds.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }

		/// <summary>PlayNow plays at once; CompleteOthers waits until the others have stopped.</summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			// The fade length is ignored, and the state returned is the named state itself. Unity
			// instead returns a new queued copy of the state.
			if (this[animation] == null) { Play(animation); return null; }
			if (queue == QueueMode.PlayNow || !isPlaying) Play(animation);
			else this.queue.Add(animation);
			return this[animation];
		}

		public void Stop()
		{
			foreach (AnimationState s in states) { s.enabled = false; s.time = 0; }
			queue.Clear();
		}
		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) { s.enabled = false; s.time = 0; }
		}

		internal override void Enabled() { if (playAutomatically) Play(); }

		internal override void Advance(float dt)
		{
			foreach (AnimationState s in states) if (s.enabled) s.Advance(dt, wrapMode);
			if (!isPlaying && queue.Count > 0)
			{
				string next = queue[0];
				queue.RemoveAt(0);
				Play(next);
			}
		}
	}

	public class Animator : Behaviour { }

	public class AudioClip : Object
	{
		public float length;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	/// <summary>Plays its clip for the clip's length (for ever when looping); a disabled source is silent.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		[NonSerialized] bool playing;
		[NonSerialized] float position;
		/// <summary>The clip last played with PlayOneShot.</summary>
		[NonSerialized] public AudioClip lastOneShot;

		public bool isPlaying { get { return playing && isActiveAndEnabled; } }

		public void Play()
		{
			if (clip == null || !isActiveAndEnabled) return;
			playing = true;
			position = 0;
		}
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { if (isActiveAndEnabled) lastOneShot = clip; }

		internal override void Enabled() { if (playOnAwake) Play(); }
		internal override void Disabled() { playing = false; }
		internal override void Advance(float dt)
		{
			if (!playing) return;
			position += dt;
			if (position >= clip.length) { if (loop && clip.length > 0) position %= clip.length; else playing = false; }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>
		/// Every collider is treated as a sphere around its transform's position. By default its
		/// radius is 0.5 times the largest absolute axis of lossyScale, so a scale of (2, 1, 3)
		/// gives 1.5. Unity uses each collider type's own shape, size and centre.
		/// </summary>
		internal virtual float Radius { get { return 0.5f * Scale(); } }
		internal float Scale() { Vector3 s = transform.lossyScale; return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		internal bool Overlaps(Collider other) { return Vector3.Distance(transform.position, other.transform.position) <= Radius + other.Radius; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius { get { return radius * Scale(); } }
	}

	public class CharacterController : Collider { }

	public class Collision
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
	}

	public class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			var found = new List<Collider>();
			foreach (GameObject go in Engine.AllObjects())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.components)
				{
					var col = c as Collider;
					if (col != null && col.enabled && Vector3.Distance(position, col.transform.position) <= radius + col.Radius) found.Add(col);
				}
			}
			return found.ToArray();
		}
	}

	/// <summary>Moves its transform straight toward the destination at speed (no path-finding).</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		/// <summary>
		/// updateRotation is never read, and Move changes only the position. Unity turns the agent
		/// to face its movement when this is true.
		/// </summary>
		public bool updateRotation = true;
		public Vector3 velocity;
		[NonSerialized] bool hasDestination;
		[NonSerialized] Vector3 destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
			return true;
		}

		internal void Move(float dt)
		{
			if (!hasDestination || dt <= 0) return;
			Vector3 from = transform.position;
			Vector3 to = Vector3.MoveTowards(from, destination, speed * dt);
			velocity = (to - from) / dt;
			transform.position = to;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null) return c;
				}
				return null;
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		/// <summary>Straight lines between the keys; the end values outside them.</summary>
		public float Evaluate(float time)
		{
			// Unity evaluates between keys using each key's tangents, which gives smooth curves by
			// default. The results here match Unity's only at the keys themselves.
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].value;
		}
	}

	/// <summary>Editor drawing: nothing happens in a player.</summary>
	public class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}

	/// <summary>The Android bridge: a call prints what the phone would receive.</summary>
	public class AndroidJavaObject
	{
		internal string text;

		internal AndroidJavaObject() { }
		public AndroidJavaObject(string className, params object[] args) { text = Short(className) + "(" + string.Join(", ", args) + ")"; }

		internal static string Short(string className) { return className.Substring(className.LastIndexOf('.') + 1); }

		public void Call(string methodName, params object[] args)
		{
			Engine.Print("Android: " + text + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
		public override string ToString() { return text; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { text = className; }

		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject { text = fieldName }; }
		/// <summary>A static factory (as Uri.parse): the object it returns prints as its arguments.</summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)(object)new AndroidJavaObject { text = string.Join(", ", args) };
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}
}
