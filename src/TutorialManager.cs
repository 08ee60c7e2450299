/*
 * Shows the tutorial info windows, each number at most once for the life of this manager, which
 * every location scene builds anew. Tutorial mode is on only when the save's tutorialScenario is
 * 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour {

	public static TutorialManager instance;
	// True while an info window is open.
	public bool tutorial;
	public GameObject infoWindow;
	public int shownWindow = -1;
	// The info window of this scene's location.
	public int locationInfoWindow;

	private List<int> shownWindows = new List<int>();

	private void Awake(){
		instance = this;
	}

	public bool IsTutorialScenario(){
		return DataManager.instance.gc.info.tutorialScenario == 1;
	}

	public bool CanShowInfoWindow(int n){
		return !shownWindows.Contains(n);
	}

	/// <summary>
	/// ShowInfoWindow itself does not check the list; only ShowLocationInfoWindow asks
	/// CanShowInfoWindow first, so a direct repeat call adds the number again.
	/// </summary>
	public void ShowInfoWindow(int n){
		shownWindows.Add(n);
		shownWindow = n;
		infoWindow.SetActive(true);
		tutorial = true;
	}

	/// <summary>
	/// The location's window shows only the first time it is asked for in this scene.
	/// </summary>
	public void ShowLocationInfoWindow(){
		if(CanShowInfoWindow(locationInfoWindow)){
			ShowInfoWindow(locationInfoWindow);
		}
	}
}
