// Stand-in for the Unity engine's static services (UnityEngine): time, input as the host sets it,
// random numbers, the log, PlayerPrefs kept in memory, the screen, levels, and the Android bridge,
// which only writes the Java calls it would make.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get { return Host.FrameTime * timeScale; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.pointer; } }
		public static Vector3 acceleration { get { return Host.tilt; } }

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && Host.pressedNow;
		}

		public static bool GetKey (KeyCode key)
		{
			return Host.keysHeld.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Host.keysDown.Contains (key);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random (1);

		/// <summary>
		/// max is left out, unless it is not above min.
		/// </summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : random.Next (min, max);
		}

		/// <summary>
		/// Both ends can come out.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (max - min) * (random.Next (0x1000001) / (float)0x1000000);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Host.Say ("" + message);
		}

		public static void LogError (object message)
		{
			Host.Errors.Add ("" + message);
			Host.Say ("Error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.ContainsKey (key) ? values [key] : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}
	}

	/// <summary>
	/// A portrait screen of 1080 x 1920 pixels.
	/// </summary>
	public static class Screen
	{
		public static ScreenOrientation orientation;

		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Host.Say ("Handheld.Vibrate");
		}
	}

	public static class Application
	{
		/// <summary>
		/// The level loads at the end of the frame, once the current scene's objects are destroyed.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Host.nextLevel = index;
		}

		public static void LoadLevel (string name)
		{
			Host.nextLevel = Host.IndexOf (name);
		}

		public static int loadedLevel { get { return Host.level; } }

		public static void OpenURL (string url)
		{
			Host.Say ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Host.Say ("Application.Quit");
			Host.quit = true;
		}
	}

	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject (string className)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			Host.Say (className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}
	}

	/// <summary>
	/// The device is not rebuilt: a static call or field gives a stand-in object of the class.
	/// </summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}

		public T CallStatic<T> (string methodName, params object[] args) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject (className);
		}

		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject (className);
		}
	}
}
