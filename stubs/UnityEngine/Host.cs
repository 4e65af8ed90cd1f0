// Stand-in for the Unity engine (not the engine itself): the frame loop that Unity runs, with time,
// keyboard input, logging, application settings and scene loading. The host program (example/ or a
// test) registers scenes, holds keys and steps frames through Host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float due, rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static bool loading;
		internal static string activeScene = "", pendingScene;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>The keys held down now, until changed.</summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		/// <summary>Exceptions thrown by scripts; like Unity, the frame goes on after logging one.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		/// <summary>Raised for every sound started, with its source.</summary>
		public static event Action<AudioSource, AudioClip> SoundStarted;

		public static IEnumerable<GameObject> SceneObjects { get { return objects.FindAll(o => o.inScene); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Turns an object and its children into an asset: never run, found or hit, only cloned.</summary>
		public static GameObject MakePrefab(GameObject go) { go.asset = true; return go; }

		/// <summary>Builds the registered scene after destroying every scene object not kept across loads.</summary>
		public static void LoadScene(string name)
		{
			DestroyRoots(false);
			activeScene = name;
			loading = true;
			try { scenes[name](); }
			finally { loading = false; }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Live(b)) Awake(b);
		}

		/// <summary>One frame: Awake and Start where due, FixedUpdate, Update, due invokes, destroys, scene load.</summary>
		public static void Frame()
		{
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour b in list)
				if (Live(b)) Awake(b);
			foreach (MonoBehaviour b in list)
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in list)
				if (Live(b) && b.started) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in list)
				if (Live(b) && b.started) Call(b, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.target.destroyed) invokes.Remove(i);
				else if (i.due <= Time.time + 1e-4f) { i.due += i.rate; Call(i.target, i.method); }
			}
			while (destroyQueue.Count > 0)
			{
				GameObject[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (GameObject go in queue) DestroyNow(go);
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
			Input.previous = new HashSet<KeyCode>(held);
			Time.time += Time.deltaTime;
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		/// <summary>Ends the game as Unity's quit does: every scene object is destroyed.</summary>
		public static void Quit() { DestroyRoots(true); }

		/// <summary>Destroys every scene object now, but for those kept across loads unless all is set.</summary>
		static void DestroyRoots(bool all)
		{
			foreach (GameObject go in SceneObjects)
				if (go.transform.parent == null && (all || !go.keep)) DestroyNow(go);
		}

		/// <summary>Forgets every object, scene and key, and starts time and random numbers afresh.</summary>
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); invokes.Clear(); destroyQueue.Clear(); scenes.Clear();
			held.Clear(); errors.Clear();
			Input.previous.Clear();
			activeScene = ""; pendingScene = null;
			Time.time = 0;
			Random.source = new System.Random(1);
			SoundStarted = null;
		}

		internal static void PlayedSound(AudioSource source, AudioClip clip) { if (SoundStarted != null) SoundStarted(source, clip); }

		internal static GameObject FindActive(Predicate<GameObject> match) { return objects.Find(o => o.inScene && o.activeInHierarchy && match(o)); }

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.owner.inScene && b.owner.activeInHierarchy; }

		internal static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static void Call(MonoBehaviour b, string method)
		{
			Type type = b.GetType();
			string key = type.FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Console.WriteLine(e.InnerException);
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			foreach (Component c in go.components)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken) Call(b, "OnDestroy");
				c.destroyed = true;
			}
			go.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
			behaviours.RemoveAll(b => b.owner == go);
		}

		/// <summary>
		/// Copies the whole hierarchy of the original's object: children, components and their field
		/// values, with references into the copied hierarchy pointing into the copy.
		/// </summary>
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			loading = wasLoading;
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!loading && copy.activeInHierarchy)
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Value is MonoBehaviour && ((MonoBehaviour)pair.Value).gameObject.activeInHierarchy) Awake((MonoBehaviour)pair.Value);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelfValue = source.activeSelfValue;
			go.transform.SetParent(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in source.transform) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					Array array = value as Array;
					if (value is Object) f.SetValue(to, Remap((Object)value, map));
					else if (value == null || value is string || f.FieldType.IsValueType) f.SetValue(to, value);
					else if (array != null && array.Rank == 1)
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object) copy.SetValue(Remap((Object)copy.GetValue(i), map), i);
						f.SetValue(to, copy);
					}
				}
		}

		static Object Remap(Object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			return map.TryGetValue(value, out mapped) ? mapped : value;
		}
	}

	public static class Time
	{
		/// <summary>The game caps itself at 30 frames a second; each host frame is one such frame.</summary>
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get { return time; } }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
		JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
		JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
	}

	/// <summary>
	/// Reads the keys the host holds: a key is down while it is held but was not at the end of the
	/// last frame, and up the other way round.
	/// </summary>
	public static class Input
	{
		internal static HashSet<KeyCode> previous = new HashSet<KeyCode>();

		public static bool anyKey { get { return Host.held.Count > 0; } }
		public static int touchCount { get { return 0; } }

		public static bool GetKey(KeyCode key) { return key != KeyCode.None && Host.held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !previous.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && !Host.held.Contains(key) && previous.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }

		static KeyCode Parse(string name)
		{
			KeyCode key;
			return Enum.TryParse(name, true, out key) ? key : KeyCode.None;
		}

		/// <summary>"Horizontal" is the left and right arrows or A and D, "Vertical" down and up or S and W.</summary>
		public static float GetAxisRaw(string axis)
		{
			bool horizontal = axis == "Horizontal";
			float plus = GetKey(horizontal ? KeyCode.RightArrow : KeyCode.UpArrow) || GetKey(horizontal ? KeyCode.D : KeyCode.W) ? 1 : 0;
			float minus = GetKey(horizontal ? KeyCode.LeftArrow : KeyCode.DownArrow) || GetKey(horizontal ? KeyCode.A : KeyCode.S) ? 1 : 0;
			return plus - minus;
		}

		public static float GetAxis(string axis) { return GetAxisRaw(axis); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum RuntimePlatform { OSXEditor, Android }

	public static class Application
	{
		/// <summary>Where saves go; the host may point it elsewhere.</summary>
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "Game");
		public static int targetFrameRate;
		/// <summary>The platform the game is built for.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class QualitySettings
	{
		static int level;
		public static int antiAliasing;
		public static int shadowCascades;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>The scene is built at the end of this frame.</summary>
		public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
		public static Scene GetActiveScene() { return new Scene { name = Host.activeScene }; }
	}
}
