// Stand-in for the Unity engine: Time, Input, PlayerPrefs, Application, Debug, Physics, WWW and attributes (not Unity itself).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Set by the host or a test. Host.Frame clears the Down/Up flags at the end of each frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool[] mouseButtonDown = new bool[3], mouseButtonUp = new bool[3];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];

		public static bool GetMouseButtonDown(int button) { return mouseButtonDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseButtonUp[button]; }
		/// <summary>
		/// An axis that is not in the table reads as 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void Reset()
		{
			mousePosition = Vector3.zero;
			mouseButtonDown = new bool[3]; mouseButtonUp = new bool[3];
			axes.Clear();
			touches = new Touch[0];
		}
	}

	/// <summary>Kept in memory. A null key reads as a missing key.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return key != null && values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		static void Set(string key, object value) { if (key != null) values[key] = value; }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return key != null && values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		internal string level;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		internal static int loadedLevel;
		public static string persistentDataPath
		{
			get
			{
				string dir = Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistent");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		/// <summary>At once: destroys what DontDestroyOnLoad did not keep, runs Host.Scenes[name], then sends OnLevelWasLoaded to the survivors.</summary>
		public static void LoadLevel(string name) { Host.Load(name); }

		/// <summary>Progress rises over a few frames; the load itself happens in a later Host.Frame.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation { level = levelName };
			Host.loads.Add(op);
			return op;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>Hits the object the host last clicked (Host.Click), while it is alive and active.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			// The ray and distance are ignored in this stub, so the result depends only on the
			// clicked object, while Unity casts the ray against the scene's colliders.
			hitInfo = new RaycastHit();
			if (Host.clicked == null || !Host.clicked.activeInHierarchy) return false;
			hitInfo.transform = Host.clicked.transform;
			return true;
		}
	}

	/// <summary>A real HTTP GET, run in the background; isDone turns true when it has finished.</summary>
	public class WWW : YieldInstruction
	{
		static readonly HttpClient client = new HttpClient();
		volatile bool done;
		byte[] data;
		string err;
		Texture2D tex;

		public WWW(string url)
		{
			this.url = url;
			Task<HttpResponseMessage> get;
			try { get = client.GetAsync(url); }
			catch (Exception e) { err = e.Message; done = true; return; }
			get.ContinueWith(t =>
			{
				try
				{
					HttpResponseMessage r = t.Result;
					data = r.Content.ReadAsByteArrayAsync().Result;
					if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { err = (e.InnerException ?? e).Message; }
				done = true;
			});
		}

		readonly string url;
		public bool isDone { get { return done; } }
		public string error { get { return done ? err : null; } }
		public string text { get { return done && data != null ? Encoding.UTF8.GetString(data) : ""; } }
		/// <summary>A placeholder texture once bytes arrived.</summary>
		public Texture2D texture
		{
			get
			{
				if (tex == null && done && data != null) tex = new Texture2D { name = url };
				return tex;
			}
		}
	}

	public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// The minimum and maximum are discarded in this stub, unlike Unity, whose RangeAttribute keeps
	/// them in its min and max fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
