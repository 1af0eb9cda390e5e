/*
 * Shows native alert dialogs. For a two-button alert, static fields remember which button label
 * should run which method on which script. When the plugin reports a click on that label, the
 * method is invoked by name on that script after 0.25 s. Any click then resets the stored action,
 * so each alert fires at most once.
 */
using UnityEngine;

public class NativeAlertManager : MonoBehaviour {

	internal static NativeAlertManager instance;
	internal static MonoBehaviour _scriptWithFunction;
	internal static string actionButtonName = "none";
	internal static string _functionToInvoke = string.Empty;
	void Start () {
		// instance is set in Start, not Awake, so callers that run before this Start see null.
		instance=this;
		EtceteraManager.alertButtonClicked += OnAlertButtonClicked;
	}

	void OnDisable()
	{
		EtceteraManager.alertButtonClicked -= OnAlertButtonClicked;
		EtceteraAndroidManager.alertButtonClickedEvent -= OnAlertButtonClicked;
	}

	void OnAlertButtonClicked(string buttonString) {
		if(_scriptWithFunction != null && buttonString == actionButtonName)
		{
			// Invoke runs the method by name, so funtionToInvoke must match a method on that
			// script.
			_scriptWithFunction.Invoke(_functionToInvoke , 0.25f);
		}
		actionButtonName = "none";
		_scriptWithFunction = null;
		_functionToInvoke = string.Empty;
	}
	
	internal void ShowAlertWindowWithButtons(string title , string message , string button1 , string button2 , string actionButton, string funtionToInvoke , MonoBehaviour scriptWithFuntion)
	{
		actionButtonName = actionButton;
		_scriptWithFunction = scriptWithFuntion;
		_functionToInvoke = funtionToInvoke;
		EtceteraAndroid.showAlert(title , message, button1 , button2);
	}

	internal void ShowAlertWindowWithButton(string title , string message , string button1)
	{
		EtceteraAndroid.showAlert(title , message, button1);
	}
}
