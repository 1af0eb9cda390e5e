/*
 * Shares text through Android. Start builds one ACTION_SEND intent. Share fills its subject with a
 * best-score message and its text with the URL, sets the text/plain type and starts it from the
 * current Unity activity, so Start must run before Share.
 */
using UnityEngine;


/*
 	http://developer.android.com/training/sharing/shareaction.html
 */
public class NativeSocialScript : MonoBehaviour {
	
	internal static NativeSocialScript instance;

	private AndroidJavaClass intentClass;
	private AndroidJavaObject intentObject;

	// Use this for initialization
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {
	
		intentClass = new AndroidJavaClass("android.content.Intent");
		intentObject = new AndroidJavaObject("android.content.Intent");

		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND") );

	}
	internal void Share (string URL, string text = "Super Cricket") {

		// BestScore is parsed as an integer, and a value of 1 or less uses the singular, for
		// example "I Scored 1 Run in Super Cricket !!".
		if(int.Parse(Game.BestScore) > 1)
		{
			text = "I Scored " + Game.BestScore + " Runs in " + text + " !!" ;
		}
		else
		{
			text = "I Scored " + Game.BestScore + " Run in " + text + " !!" ;
		}
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), text);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), URL);
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");

		

		AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call("startActivity", intentObject);

      
	}
}
