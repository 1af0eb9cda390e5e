/*
 * Bridges Unity to an Android Java helper object. init gets Unity's current activity, builds the
 * helper with it and passes it the root object name, game id and units. The other members forward
 * calls to that helper, so init must run first. Progress and the two theme properties cache their
 * results, and Dispose releases the Java references.
 */
using UnityEngine;
using System;
namespace CalraTra.Platform
{
	public class NativeWrapper{
		public delegate void Callback(String value);

		private static AndroidJavaClass unity_jc;
		private static AndroidJavaObject currentActivity_jo;
		private static AndroidJavaObject gg_jc;

		/// <summary>
		/// Read only in init, so changing it afterwards has no effect on the Java side.
		/// </summary>
		public static String gameObjectName = "CalraTraRootObject";
		private static int _progress = 0;
		private static int _activeTheme = -1;
		private static int _newTheme = -1;

		public static void init(String game_id, String[] units, Callback c){
			//Unity Activity
			Debug.Log("Android wrapper");
			unity_jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			Debug.Log("Android wrapper 1");
			currentActivity_jo = unity_jc.GetStatic<AndroidJavaObject>("currentActivity");
			Debug.Log("Android wrapper 2");
			gg_jc = new AndroidJavaObject("com.calratra.android.CalraTra", currentActivity_jo);
			Debug.Log("Android wrapper 3");
			//Call init
			gg_jc.Call("gg_init", gameObjectName, game_id, units);
			Debug.Log("Android wrapper 4");
		}

		public static int Progress{
			get {
				Debug.Log("AndroidWrapper get Progress");
				// Querying stops once 100 is cached. Truncation keeps 99.9 as 99, so polling
				// continues until Java reports at least 100.
				if (_progress < 100)
					_progress = (int)gg_jc.Call<float>("getProgress");

				return _progress;
			}
		}


		public static int ActiveTheme{ 
			get{
				Debug.Log("AndroidWrapper get ActiveTheme");
				// -1 means not yet fetched, so a Java result of -1 is queried again on the next
				// read.
				if (_activeTheme == -1)
					_activeTheme = gg_jc.Call<int>("activeTheme");
				return _activeTheme;
			}
		}

		public static int NewTheme {
			get{
				if (_newTheme == -1)
					_newTheme = gg_jc.Call<int>("newTheme");
				return _newTheme;
			}
		}

		public static void Download(Callback c){
			gg_jc.Call("download");
		}


		/// <summary>
		/// Cached progress and theme values survive Dispose, and the other calls throw until init
		/// runs again.
		/// </summary>
		public static void Dispose(){
			//Dispose java Objects
			unity_jc.Dispose();
			currentActivity_jo.Dispose();
			gg_jc.Dispose();
			unity_jc = null;
			currentActivity_jo = null;
			gg_jc = null;
		}

		public static void CancelDownload(){
			gg_jc.Call("cancelDownload");
		}

		public static bool isForced{
			get{
				int val = gg_jc.Call<int>("isForceUpdate");
				// Only exactly 1 counts as forced.
				if (val == 1)
					return true;

				return false;
			}
		}

		public static bool isSupport{
			get {
				return true;
			}
		}
	}
}
