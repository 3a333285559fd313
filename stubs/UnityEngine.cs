// Stand-in for the Unity engine: not Unity, only the members the scripts call, so that they build and
// run without it. Nothing is drawn or heard; Engine is the player loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The player loop: the build list, the loaded scene's objects, its coroutines and Invokes.</summary>
	public static class Engine
	{
		public static readonly List<(string name, Action build)> BuildList = new List<(string, Action)>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static bool Quit;
		internal static int pending = -1, frame;
		internal static double now;
		internal static KeyCode? key;
		internal static AsyncOperation loading;
		internal static readonly List<(MonoBehaviour mb, IEnumerator routine, Func<bool> ready)> routines = new List<(MonoBehaviour, IEnumerator, Func<bool>)>();
		internal static readonly List<(MonoBehaviour mb, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();

		/// <summary>The key is down in the next frame only.</summary>
		public static void Press(KeyCode k) { key = k; }

		/// <summary>Drops the old scene with its coroutines and Invokes and builds scene i.</summary>
		public static void Load(int i)
		{
			pending = -1;
			Objects.Clear(); routines.Clear(); invokes.Clear();
			if (loading != null) loading.isDone = true;
			loading = null;
			Application.loadedLevel = i;
			BuildList[i].build();
		}

		/// <summary>One frame: Start once, Update, due Invokes and coroutines, then a requested load.</summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> live = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in live) Call(b, "Update");
			foreach (var i in invokes.Where(i => i.due <= now).ToList())
				if (invokes.Remove(i)) Call(i.mb, i.method);
			foreach (var r in routines.Where(r => r.ready()).ToList())
				if (routines.Remove(r)) Step(r.mb, r.routine);
			key = null;
			if (pending >= 0) Load(pending);
		}

		internal static void Call(MonoBehaviour b, string method)
		{
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(b, null);
		}

		internal static void Step(MonoBehaviour mb, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			object y = routine.Current;
			int f = frame;
			double due = now + (y is WaitForSeconds w ? w.seconds : 0);
			Func<bool> ready = y is AsyncOperation op ? () => op.isDone : y is WaitForSeconds ? () => now >= due : () => frame > f;
			routines.Add((mb, routine, ready));
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference counts as false here; Unity also treats a destroyed object as
		/// false.
		/// </summary>
		public static implicit operator bool(Object o) { return (object)o != null; }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Unlike Unity, this sends no OnEnable or OnDisable to the object's components.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Unlike Unity, adding a component here calls no Awake or OnEnable, even on an active
		/// object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, where Unity throws.
			return Engine.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Transform : Component
	{
		internal Transform parent;

		public void SetParent(Transform p) { parent = p; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine handle for StopCoroutine; this
		/// stub has no StopCoroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.now + time)); }

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.mb == this); }

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.mb == this && i.method == methodName); }

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	/// <summary>Saved settings, kept in a plain file in the working directory.</summary>
	public static class PlayerPrefs
	{
		const string path = "playerprefs.txt";
		static readonly Dictionary<string, string> prefs = File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		/// <summary>
		/// A key saved with SetString that holds no integer makes int.Parse throw here, whereas
		/// Unity returns the default value.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }

		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out string v) ? v : defaultValue; }

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		/// <summary>
		/// Each change is written to the file at once; Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetString(string key, string value) { prefs[key] = value; Save(); }

		public static void DeleteAll() { prefs.Clear(); Save(); }

		static void Save() { File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value)); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string identifier;
		public static NetworkReachability internetReachability;
		public static int loadedLevel;

		/// <summary>There is no browser here, so this prints the address.</summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit() { Console.WriteLine("Quit"); Engine.Quit = true; }

		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }

		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { }
	}

	public class Camera : Behaviour { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>Kept between 0 and 1, as in Unity.</summary>
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex) { Engine.pending = sceneBuildIndex; }

		public static void LoadScene(string sceneName) { LoadScene(Engine.BuildList.FindIndex(s => s.name == sceneName)); }

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			LoadScene(sceneBuildIndex);
			return Engine.loading = new AsyncOperation();
		}
	}
}

namespace UnityEngine.SocialPlatforms { }
