/*
 * Exposes the Android plugin object through static methods. The static constructor fetches its
 * shared instance once. Each method forwards its call to a Java method on it only when running on
 * Android, so on any other platform every call does nothing.
 */
using UnityEngine;

/// <summary>
/// For using Appprix Unity Plugin
/// </summary>
public class Appprix
{
    private static AndroidJavaObject _plugin;

    /// <summary>
    /// Runs once, before the class is first used. Off Android, _plugin stays null, and the platform
    /// check in each method keeps it from being touched.
    /// </summary>
    static Appprix()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        using (var pluginClass = new AndroidJavaClass("com.appprix.unity.AppprixUnityPlugin"))
        {
            _plugin = pluginClass.CallStatic<AndroidJavaObject>("instance");
        }
    }

    public static void Init( string appKey, string appSecretKey) {

        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("Appprix Initialized  with " + appKey);
            _plugin.Call("init",appKey, appSecretKey);
        }
    }

    public static void PostScore(string score,string appSecretKey){
        if (Application.platform == RuntimePlatform.Android)
        {
             // The Java method receives the secret key first and the score second.
             _plugin.Call("postScore",appSecretKey,score);
        }
    }

    public static void ShowTournamentScreen() {

        if (Application.platform == RuntimePlatform.Android)
        {
             _plugin.Call("showTournamentScreen");
        }
    }

    public static void Pause(bool paused, string appSecretKey)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (paused)
            {
                _plugin.Call("onPause", appSecretKey);
            }
            else
            {
                _plugin.Call("onResume", appSecretKey);
            }
        }
    }

    public static void Destroy()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            _plugin.Call("onDestroy");
        }
    }

}
