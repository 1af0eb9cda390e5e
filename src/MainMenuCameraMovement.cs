/*
 * Moves the menu's GUI camera between screens by jumping it to the x and y of a named scene
 * object, usually hidden behind a fader panel. Every move sets the UI manager's blockInput, which
 * is cleared when the jump happens or when the fader fades out. The previous position is kept so
 * GoToPreviousScreen can jump back.
 */
using UnityEngine;

public class MainMenuCameraMovement : MonoBehaviour {
	
	internal static MainMenuCameraMovement instance;
	internal static Transform GUICameraTransform;
	internal static UIManager uiManager;
	public UIPanel faderPanel;


	/// <summary>
	/// Fade-in length in seconds. Jumps are scheduled this long after the fade starts, so they
	/// happen while the screen is covered.
	/// </summary>
	internal static float fadeInTime = 0.2f;

	private Vector3 previousCameraPos;
	private Vector3 currentCameraPos;


	private Vector3 targetObjectPos;

	void Awake()
	{
		instance = this;
		GUICameraTransform = GameObject.Find("GUI Camera").transform;
		uiManager = GameObject.Find("UIManager").GetComponent<UIManager>();
	}
	// Use this for initialization
	void Start () {
		faderPanel.renderer.enabled = true;
		Invoke("FadeOutFader", fadeInTime);
	}
	#region Fader
	internal void SemiFadeInFader()
	{
		uiManager.blockInput = true;
		faderPanel.StartTransition(UIPanelManager.SHOW_MODE.DismissForward);
	}
	internal void FadeInFader()
	{
		uiManager.blockInput = true;
		faderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
	}
	internal void FadeInOutFader()
	{
		uiManager.blockInput = true;
		faderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		Invoke("FadeOutFader", fadeInTime + 0.1f);
	}
	internal void FadeOutFader()
	{
		uiManager.blockInput = false;
		faderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	internal void FadeOutFader(float delay)
	{
		Invoke("FadeOutFader", delay);
	}
	#endregion Fader
	internal void MoveCameraTo(string _objectName, bool dontFade)
	{
		uiManager.blockInput = true;
		
		targetObjectPos = GameObject.Find(_objectName).transform.position;
		// Keeps the camera's own z so only x and y change.
		targetObjectPos = new Vector3(targetObjectPos.x, targetObjectPos.y, GUICameraTransform.position.z);
		_MoveCameraTo();
	}
	
	internal void MoveCameraTo(string _objectName)
	{
		uiManager.blockInput = true;
		
		targetObjectPos = GameObject.Find(_objectName).transform.position;
		targetObjectPos = new Vector3(targetObjectPos.x, targetObjectPos.y, GUICameraTransform.position.z);
		FadeInOutFader();
		Invoke("_MoveCameraTo", fadeInTime);
	}
	internal void MoveCameraTo(string _objectName, float delay)
	{
		uiManager.blockInput = true;
		targetObjectPos = GameObject.Find(_objectName).transform.position;
		targetObjectPos = new Vector3(targetObjectPos.x, targetObjectPos.y, GUICameraTransform.position.z);
		Invoke("FadeInOutFader", delay);
		// Example with fadeInTime 0.2 and delay 1: the fade starts at 1.0 s, the jump at 1.2 s and
		// the fade-out at 1.3 s, because FadeInOutFader schedules the fade-out 0.1 s after
		// fadeInTime.
		Invoke("_MoveCameraTo", fadeInTime + delay);
	}
	
	void _MoveCameraTo()
	{
		uiManager.blockInput = false;
		// The stored positions come from this object's transform, read before and after the GUI
		// camera moves.
		previousCameraPos = transform.position;
		GUICameraTransform.position = targetObjectPos;
		currentCameraPos = transform.position;
	}
	internal void GoToPreviousScreen()
	{
		FadeInOutFader();
		Invoke("_GoToPreviousScreen", fadeInTime);
	}
	private void _GoToPreviousScreen()
	{
		Vector3 temp = new Vector3(previousCameraPos.x, previousCameraPos.y, GUICameraTransform.position.z);
		previousCameraPos = transform.position;
		GUICameraTransform.position = temp;
		currentCameraPos = transform.position;
	}
}
