/*
 * Drives a full-screen fader panel: on wake it loads the saved game settings, and on start it sets
 * every listed camera to a 1.5 aspect, unblocks input, hides the activity view and, 0.1 s later,
 * starts the panel's BringInBack transition. Other scripts call the three helpers to run the
 * panel's other show modes.
 */
using UnityEngine;

public class FaderScript : MonoBehaviour {

	public static FaderScript instance;

	internal UIPanel faderPanel;

	public Camera[] cameras;

	public float fadeOutTime=0.5f;

	void Awake () {
		instance=this;
		faderPanel=GetComponent<UIPanel>();
		Game.LoadGameSettings();
	}

	void Start()
	{
		for(int i = 0 ; i < cameras.Length; i++){
			cameras[i].aspect=1.5f;
		}
		UIManager.instance.blockInput=false;
		EtceteraBinding.hideActivityView();
		// Sets the first animation of the second transition to fadeOutTime, so that list needs at
		// least two entries.
		faderPanel.transitions.list[1].animParams[0].duration=fadeOutTime;
		faderPanel.renderer.enabled=true;
		Invoke("SendFaderBack",0.1f);

	}

	void SendFaderBack(){
		
		faderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}

	internal void DismissForward(){
		faderPanel.StartTransition(UIPanelManager.SHOW_MODE.DismissForward);
	}

	internal void BringItForward(){
		faderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
	}

	internal void BringItBack(){
		faderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
}
