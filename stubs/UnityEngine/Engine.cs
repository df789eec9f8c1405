// Stand-in for the Unity engine: the frame loop, scenes, time, input and the other engine services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host (the example) drives: scenes built in code, frames, keys and mouse presses.
	/// Whatever a player would see or hear is written to standard output, one line each.
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public float wakeAt;
			public int frame;
		}

		public const float FrameTime = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
		internal static string[] scenes;
		internal static int loading = -1;
		private static Action<int> build;
		private static int frame;
		private static bool building;

		/// <summary>
		/// Starts afresh with the host's scenes, by build index, and loads scene 0.
		/// </summary>
		public static void Boot(string[] sceneNames, Action<int> buildScene)
		{
			foreach (GameObject o in objects.ToArray())
			{
				Kill(o);
			}
			doomed.Clear();
			PlayerPrefs.prefs.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			scenes = sceneNames;
			build = buildScene;
			Application.LoadLevel(0);
			Frame();
		}

		/// <summary>
		/// Takes a made object out of the scene, so that it serves only as a prefab to copy.
		/// </summary>
		public static GameObject Prefab(GameObject made)
		{
			objects.Remove(made);
			return made;
		}

		/// <summary>
		/// One frame of FrameTime: Start where due, Update, coroutines, destruction, then a scene load.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll();
			foreach (MonoBehaviour behaviour in Live())
			{
				Send(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routines.Contains(routine) && routine.frame < frame && routine.wakeAt <= Time.time)
				{
					Step(routine);
				}
			}
			Reap();
			while (loading >= 0)
			{
				Load();
				Reap();
			}
		}

		/// <summary>
		/// The key goes down for one frame and up the next.
		/// </summary>
		public static void Key(KeyCode key)
		{
			Input.down = key;
			Frame();
			Input.down = KeyCode.None;
			Input.up = key;
			Frame();
			Input.up = KeyCode.None;
		}

		/// <summary>
		/// The mouse goes down on the object at the point: the raycast hits it there, and it gets
		/// OnMouseDown.
		/// </summary>
		public static void MouseDown(GameObject target, Vector3 point)
		{
			Input.mousePosition = point;
			Physics.target = target;
			foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
			{
				Send(behaviour, "OnMouseDown");
			}
		}

		internal static void Print(string line)
		{
			if (!building)
			{
				Console.WriteLine(line);
			}
		}

		/// <summary>
		/// Calls a message on the behaviour by name, private ones too; an error is reported as Unity
		/// logs it, and the game goes on.
		/// </summary>
		internal static object Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return null;
			}
			try
			{
				return method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				Print("error in " + behaviour.GetType().Name + "." + message + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void Run(MonoBehaviour owner, string name, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, name = name, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		internal static void Awake()
		{
			foreach (MonoBehaviour behaviour in Live())
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
			}
		}

		private static void Step(Routine routine)
		{
			routine.frame = frame;
			bool more;
			try
			{
				more = routine.steps.MoveNext();
			}
			catch (Exception e)
			{
				Print("error in " + routine.owner.GetType().Name + " coroutine: " + e.Message);
				more = false;
			}
			WaitForSeconds wait = more ? routine.steps.Current as WaitForSeconds : null;
			routine.wakeAt = wait == null ? 0 : Time.time + wait.seconds;
			if (!more)
			{
				routines.Remove(routine);
			}
		}

		private static void Reap()
		{
			foreach (KeyValuePair<GameObject, float> death in doomed.ToArray())
			{
				if (death.Value <= Time.time)
				{
					doomed.Remove(death);
					if (!death.Key.destroyed)
					{
						Print("destroyed " + death.Key.name);
						Kill(death.Key);
					}
				}
			}
		}

		private static void StartAll()
		{
			foreach (MonoBehaviour behaviour in Live())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
		}

		private static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
			{
				if (o.activeSelf)
				{
					live.AddRange(o.GetComponents<MonoBehaviour>());
				}
			}
			return live;
		}

		/// <summary>
		/// The objects not kept by DontDestroyOnLoad go, the new scene is built and gets Awake (and what
		/// it destroyed there goes), every behaviour gets OnLevelWasLoaded, then Start.
		/// </summary>
		private static void Load()
		{
			int level = loading;
			loading = -1;
			foreach (GameObject o in objects.ToArray())
			{
				if (!o.transform.root.gameObject.kept)
				{
					Kill(o);
				}
			}
			building = true;
			build(level);
			building = false;
			Print("scene " + scenes[level] + " loaded");
			Awake();
			Reap();
			foreach (MonoBehaviour behaviour in Live())
			{
				Send(behaviour, "OnLevelWasLoaded", level);
			}
			StartAll();
		}

		private static void Kill(GameObject o)
		{
			if (o.destroyed)
			{
				return;
			}
			foreach (Transform child in o.transform.children.ToArray())
			{
				Kill(child.gameObject);
			}
			foreach (MonoBehaviour behaviour in o.GetComponents<MonoBehaviour>())
			{
				Send(behaviour, "OnDestroy");
			}
			o.destroyed = true;
			o.components.ForEach(part => part.destroyed = true);
			objects.Remove(o);
			if (o.transform.parent != null)
			{
				o.transform.parent.children.Remove(o.transform);
			}
			routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, o));
		}
	}

	public static class Application
	{
		/// <summary>
		/// Loads the scene after the current frame, as Unity does.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.loading = index;
		}

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Engine.scenes, name);
			if (index < 0)
			{
				Engine.Print("no scene " + name);
			}
			else
			{
				LoadLevel(index);
			}
		}

		public static void Quit()
		{
			Engine.Print("quit");
		}

		public static void OpenURL(string url)
		{
			Engine.Print("open " + url);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; }
	}

	public enum KeyCode
	{
		None,
		Escape,
		P
	}

	public static class Input
	{
		internal static KeyCode down;
		internal static KeyCode up;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && down == key;
		}

		public static bool GetKeyUp(string name)
		{
			return up != KeyCode.None && string.Equals(up.ToString(), name, StringComparison.OrdinalIgnoreCase);
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> prefs = new Dictionary<string, string>();

		public static string GetString(string key)
		{
			string value;
			return prefs.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The game's art and sounds are not in the project: a blank asset named by its path.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = path;
			return asset;
		}
	}

	public static class Microphone
	{
		private static float[] heard = new float[0];

		/// <summary>
		/// What the microphone hears at the next recording.
		/// </summary>
		public static void Hear(float[] samples)
		{
			heard = samples;
		}

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			AudioClip clip = new AudioClip();
			clip.name = "Microphone";
			clip.data = new float[lengthSec * frequency];
			Array.Copy(heard, clip.data, Math.Min(heard.Length, clip.data.Length));
			heard = new float[0];
			return clip;
		}
	}
}
