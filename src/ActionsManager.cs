/*
 * Ends the active pony's sleep or shower by setting the matching flag in its save data to 0.
 */
using UnityEngine;

public class ActionsManager : MonoBehaviour {

	public static ActionsManager instance;

	private void Awake(){
		instance = this;
	}

	public void WakeUp(){
		DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].sleeping = 0;
	}

	public void EndShower(){
		DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].takingShower = 0;
	}
}
