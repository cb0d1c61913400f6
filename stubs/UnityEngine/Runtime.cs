// Engine stand-in: the player loop, time, input, screen, saved preferences, scene loading, logging
// and the attributes of the Unity API. Engine.Frame is the stand-in's own: the host calls it once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static float frameStep = 0.02f;
		// True while a script's constructor runs, where the engine refuses to load resources.
		internal static bool constructing;
		static int frame;
		internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		static List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		internal static void Resume(Routine routine)
		{
			if (routine.owner.gameObject.destroyed || !routine.body.MoveNext())
				return;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.timeSinceLevelLoad + (wait == null ? 0 : wait.seconds);
			routine.frame = frame;
			routines.Add(routine);
		}

		static void Send(string message, Func<MonoBehaviour, bool> when)
		{
			foreach (MonoBehaviour behaviour in GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && when(behaviour))
					behaviour.Message(message);
		}

		// Start (all of a frame before any Update), the host's input (touches, buttons), Update,
		// coroutines, collisions, animations, OnGUI, due Destroys.
		public static void Frame(Action input = null)
		{
			frame++;
			// deltaTime is a fixed step times timeScale in this stub, unlike Unity, which measures
			// the real time of each frame.
			Time.deltaTime = frameStep * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Send("Start", b => !b.started && (b.started = true));
			if (input != null)
				input();
			Send("Update", b => b.started);
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < frame && routine.resumeAt <= Time.timeSinceLevelLoad && routines.Remove(routine))
					Resume(routine);
			Physics.Collide();
			foreach (Animation animation in Object.FindObjectsOfType(typeof(Animation)))
				animation.Advance(Time.deltaTime);
			GUI.drawn.Clear();
			Send("OnGUI", b => b.started);
			foreach (KeyValuePair<GameObject, float> due in destroys.Where(d => d.Value <= Time.timeSinceLevelLoad).ToArray())
			{
				destroys.Remove(due);
				due.Key.Destroy();
			}
			Input.buttonsDown.Clear();
		}

		internal static void Unload()
		{
			foreach (GameObject root in GameObject.scene.Where(g => g.transform.parent == null).ToArray())
				root.Destroy();
			GameObject.scene.Clear();
			destroys.Clear();
			routines.Clear();
			Time.timeSinceLevelLoad = 0;
		}
	}

	public static class Time
	{
		public static float timeSinceLevelLoad;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static HashSet<string> buttonsDown = new HashSet<string>();

		// Stand-in only: the host presses a button for this frame.
		public static void PressButton(string buttonName)
		{
			buttonsDown.Add(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonsDown.Contains(buttonName);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 960 x 640 in this stub, unlike Unity, which gives the resolution
		/// of the display.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}

	public static class Application
	{
		public static string loadedLevelName = "Env1";

		// Unloads the scene at once; the host builds Env1 again, the only scene there is here.
		public static void LoadLevel(string name)
		{
			Engine.Unload();
			loadedLevelName = name;
		}
	}

	// Kept in a file (the path can be set), written by Save.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (string[] entry in File.ReadAllLines(file).Select(l => l.Split('\t')))
							values[entry[0]] = entry[1] == "int" ? (object)int.Parse(entry[2]) : entry[2];
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
