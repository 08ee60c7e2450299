/*
 * Shows the achievements window when the doors finish opening and hides it when they finish
 * closing, then tells the interface the window is gone.
 */
using UnityEngine;

public class AchievementsManager : MonoBehaviour {

	public static AchievementsManager instance;
	public GameObject achievements;

	private void Awake(){
		instance = this;
	}

	public void OpeningDoorsFinished(){
		achievements.SetActive(true);
	}

	public void ClosingDoorsFinished(){
		achievements.SetActive(false);
		InterfaceManager.instance.FinishedHidingWindow();
	}
}
