// Stand-in for Unity 4's static services: Time, Screen, Input, Debug, Application, PlayerPrefs
// (kept in memory, written to a plain text file on Save or quit), GUI, Social, and the Android
// Java bridge (prints each call and answers what the host set).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static bool fullScreen;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return EngineHost.keys.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum RuntimePlatform { Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// Always Android and never the editor here, unlike Unity, which reports the actual
		/// platform.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int loadedLevel { get { return EngineHost.loadedLevel; } }

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(EngineHost.LevelName(index)); }
		public static void OpenURL(string url) { Debug.Log("[open] " + url); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineHost.quit = true;
		}
	}

	/// <summary>Writes stay in memory until Save (or quit); then they go to PlayerPrefs.txt in the working directory.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		static PlayerPrefs() { Load(); }

		internal static void Load()
		{
			values.Clear();
			if (File.Exists(FileName))
				foreach (string line in File.ReadAllLines(FileName))
					values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
		}

		public static void Save() { File.WriteAllLines(FileName, values.Select(v => v.Key + "\t" + v.Value)); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static int GetInt(string key, int defaultValue) { return HasKey(key) ? int.Parse(values[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { return HasKey(key) ? values[key] : defaultValue; }
	}

	public static class GUI
	{
		/// <summary>True once, in the frame after the host pressed this label.</summary>
		public static bool Button(Rect position, string text)
		{
			if (EngineHost.guiPress != text)
				return false;
			EngineHost.guiPress = null;
			return true;
		}
	}

	public static class Social
	{
		/// <summary>
		/// Null until the host sets it, so localUser and ReportScore throw before then, unlike
		/// Unity, which provides a default platform.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}

	/// <summary>The device's Java side: each constructor, call and static read prints a line; a result is what the host set, else the type's default.</summary>
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		AndroidJavaObject(string className, bool quiet) { this.className = className; }

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Debug.Log("[java] new " + className + "(" + Args(args) + ")");
		}

		protected AndroidJavaObject(string className) : this(className, true) { Debug.Log("[java] class " + className); }

		public void Call(string methodName, params object[] args) { Answer<object>(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, null); }
		public void Dispose() { }
		public override string ToString() { return className; }

		T Answer<T>(string member, object[] args)
		{
			string key = className + "." + member;
			string value;
			Debug.Log("[java] " + key + (args == null ? "" : "(" + Args(args) + ")"));
			// Always a new object, even where the Java side would give null.
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(key, true);
			// With no answer set, the result is the type's default, such as 0, false or null.
			if (!EngineHost.javaAnswers.TryGetValue(key, out value) || typeof(T) == typeof(object))
				return default(T);
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}

		static string Args(object[] args)
		{
			return string.Join(", ", args.Select(a => a == null ? "null" : a is Array ? "[" + string.Join(", ", ((Array)a).Cast<object>()) + "]"
				: a is bool ? a.ToString().ToLowerInvariant() : Convert.ToString(a, CultureInfo.InvariantCulture)));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}
