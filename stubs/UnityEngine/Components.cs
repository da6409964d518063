// Stand-in for the Unity 4 engine (not rebuilt): the built-in components, assets, Resources, WWW,
// immediate GUI and Application that the game's scripts use. Devices print what they do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		internal override string State() { return "camera " + rect; }
	}

	public class Light : Behaviour
	{
		internal override string State() { return enabled ? "light on" : "light off"; }
	}

	public class Renderer : Behaviour { }

	public class Collider : Behaviour { }

	/// <summary>
	/// No gravity or collisions: the velocity moves the object each frame.
	/// </summary>
	public class Rigidbody : MonoBehaviour
	{
		public float mass = 1;
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force * ((mode == ForceMode.Impulse ? 1 : Time.deltaTime) / mass);
		}
		void Update()
		{
			transform.localPosition = transform.localPosition + velocity * Time.deltaTime;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		internal override string State() { return "text \"" + text + "\" size " + fontSize; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		internal override string State() { return "guitexture " + (texture == null ? "none" : texture.name) + (enabled ? "" : " hidden"); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play()
		{
			playing = clip != null && enabled;
			if (playing) {
				Heard(clip);
			}
		}
		public void Stop() { playing = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			if (clip != null && volume > 0) {
				Heard(clip);
			}
		}
		static void Heard(AudioClip clip)
		{
			if (!AudioListener.pause && AudioListener.volume > 0) {
				Console.WriteLine("sound " + clip.name);
			}
		}
		internal override string State() { return "source " + (clip == null ? "none" : clip.name) + (playing ? " playing" : ""); }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class AudioClip : Object { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// The size is read from a PNG header; other bytes give an empty texture.
		/// </summary>
		internal Texture2D(string name, byte[] png)
		{
			this.name = name;
			if (png.Length >= 24 && png[1] == 'P' && png[2] == 'N' && png[3] == 'G') {
				width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
				height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
			}
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>
	/// Loads Resources/PATH.EXT beside the build: .json or .txt for text, .wav, .png and .prefab.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			Object asset;
			if (loaded.TryGetValue(key, out asset)) {
				return asset;
			}
			string file = Path.Combine(Engine.resourcesPath, path);
			string name = Path.GetFileName(path);
			if (type == typeof(TextAsset)) {
				string text = File.Exists(file + ".json") ? File.ReadAllText(file + ".json") : File.Exists(file + ".txt") ? File.ReadAllText(file + ".txt") : null;
				asset = text == null ? null : new TextAsset { name = name, text = text };
			} else if (type == typeof(AudioClip)) {
				asset = File.Exists(file + ".wav") ? new AudioClip { name = name } : null;
			} else if (typeof(Texture).IsAssignableFrom(type)) {
				asset = File.Exists(file + ".png") ? new Texture2D(name, File.ReadAllBytes(file + ".png")) : null;
			} else if (type == typeof(GameObject)) {
				asset = File.Exists(file + ".prefab") ? Prefab.Build(File.ReadAllText(file + ".prefab"), true)[0] : null;
			}
			if (asset != null) {
				loaded[key] = asset;
			}
			return asset;
		}
	}

	/// <summary>
	/// Fetches http(s) and file URLs at once, so the download is done when a coroutine first waits for it.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly string url;
		public byte[] bytes { get; private set; }
		public string error { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			try {
				bytes = url.StartsWith("file:") ? File.ReadAllBytes(new Uri(url).LocalPath) : client.GetByteArrayAsync(url).GetAwaiter().GetResult();
			} catch (Exception e) {
				error = e.Message;
				bytes = new byte[0];
			}
		}
		public bool isDone { get { return true; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(Path.GetFileNameWithoutExtension(new Uri(url).LocalPath), bytes); } }
	}

	/// <summary>
	/// Immediate GUI: what is drawn goes to Engine.drawn; the player queues text for the n-th text
	/// field of a frame (Engine.typed) and presses of buttons (Engine.pressed).
	/// </summary>
	public static class GUI
	{
		public static void Box(Rect position, string text) { Engine.drawn.Add("box " + text); }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void Label(string text) { Engine.drawn.Add("label " + text); }
		public static string TextField(string text)
		{
			int index = Engine.fields++;
			string typed;
			if (Engine.typed.TryGetValue(index, out typed)) {
				Engine.typed.Remove(index);
				text = typed;
			}
			Engine.drawn.Add("field " + index + " " + text);
			return text;
		}
		public static bool Button(string text)
		{
			Engine.drawn.Add("button " + text);
			return Engine.pressed.Remove(text);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.platform; } }
		public static string persistentDataPath { get { return Engine.persistentDataPath; } }
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Loads Levels/NAME.json of the player at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { Engine.nextLevel = name; }
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}
}
