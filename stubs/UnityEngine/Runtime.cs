// Stand-in for the engine's runtime services the scripts use: time, input, preferences, application and
// scene loading, screen and device info, maths types, and JsonUtility (over Newtonsoft.Json).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	/// <summary>Advanced by the host, one step per frame.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape, R, I, L, J, Alpha1, Alpha2, Alpha4, Joystick1Button1, Joystick1Button2 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public TouchPhase phase; }

	/// <summary>Set by the host for a frame (keys down or up, touches) or until changed (held keys, axes, buttons).</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();
		internal static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 acceleration { get; internal set; }
		public static bool multiTouchEnabled;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// An unknown button name gives false here, whereas Unity throws.
		/// </summary>
		public static bool GetButton(string name) { return buttons.TryGetValue(name, out bool b) && b; }
		/// <summary>
		/// An unknown axis gives 0 here, whereas Unity throws because the axis is not set up.
		/// </summary>
		public static float GetAxisRaw(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		internal static void EndFrame() { down.Clear(); up.Clear(); touchList.Clear(); }
		internal static void Clear() { EndFrame(); held.Clear(); axes.Clear(); buttons.Clear(); acceleration = default(Vector3); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// Fixed, so the scripts' Android and iPhone branches never run here, while Unity reports
		/// the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static string persistentDataPath { get { return Host.PersistentDataPath; } }
		public static int loadedLevel { get { return Host.sceneIndex; } }
		public static void LoadLevel(int index) { Host.LoadScene(index); }
		public static void LoadLevel(string name) { Host.LoadScene(name); }
		/// <summary>
		/// Only flags the call; frames go on, where Unity's player would exit.
		/// </summary>
		public static void Quit() { Host.QuitCalled = true; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen { public static int sleepTimeout; }

	public static class SystemInfo
	{
		/// <summary>Stable per machine: derived from the machine's name.</summary>
		public static string deviceUniqueIdentifier
		{
			get { return string.Concat(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName)).Select(b => b.ToString("x2"))); }
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static bool operator ==(Color x, Color y) { return Math.Abs(x.r - y.r) + Math.Abs(x.g - y.g) + Math.Abs(x.b - y.b) + Math.Abs(x.a - y.a) < 1e-5f; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object other) { return other is Color c && this == c; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() << 2 ^ b.GetHashCode() >> 2 ^ a.GetHashCode() >> 1; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public static implicit operator Color32(Color c) { return new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a)); }
		static byte Byte(float v) { return (byte)Math.Round(Mathf.Clamp(v, 0, 1) * 255f); }
	}

	/// <summary>Unity's rules over Newtonsoft.Json: public fields and [SerializeField] fields only, unknown keys
	/// ignored, the later of two repeated keys wins.</summary>
	public static class JsonUtility
	{
		class FieldsOnly : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type type)
			{
				return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute))).Cast<MemberInfo>().ToList();
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty p = base.CreateProperty(member, memberSerialization);
				// So that private [SerializeField] fields are read and written like public ones.
				p.Readable = p.Writable = true;
				return p;
			}

			protected override JsonObjectContract CreateObjectContract(Type type)
			{
				JsonObjectContract contract = base.CreateObjectContract(type);
				if (type.GetConstructor(Type.EmptyTypes) == null)
				{
					// Field initializers and constructors do not run for such types, so unset
					// fields keep their default values.
					contract.OverrideCreator = args => RuntimeHelpers.GetUninitializedObject(type);
					contract.CreatorParameters.Clear();
				}
				return contract;
			}
		}

		static readonly JsonSerializerSettings settings = new JsonSerializerSettings
		{
			ContractResolver = new FieldsOnly(),
			Culture = CultureInfo.InvariantCulture,
			MissingMemberHandling = MissingMemberHandling.Ignore,
		};

		public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, settings); }
		public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	/// <summary>A load takes effect at the start of the next frame.</summary>
	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Host.sceneName, buildIndex = Host.sceneIndex }; }
		public static void LoadScene(string name) { Host.LoadScene(name); }
		public static void LoadScene(int buildIndex) { Host.LoadScene(buildIndex); }
	}
}
