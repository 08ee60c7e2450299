/*
 * Turns the HUD on and keeps the window flag, which EndTransition sets to true and
 * FinishedHidingWindow sets back to false.
 */
using UnityEngine;

public class InterfaceManager : MonoBehaviour {

	public static InterfaceManager instance;
	public UISprite moodIcon;
	public GameObject hud;
	// True while a window is shown.
	public bool window;

	private void Awake(){
		instance = this;
	}

	public void InitiateInterface(){
		hud.SetActive(true);
	}

	public void EndTransition(){
		window = true;
	}

	public void FinishedHidingWindow(){
		window = false;
	}
}
