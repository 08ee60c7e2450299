/*
 * When the player enters this trigger, stops the pony and stores the target scene in
 * LoadingManager, then either shows tutorial info window 12 (on the farm during the tutorial
 * scenario) or saves the game and fades to black with "ShowLoadingFarm".
 */
using UnityEngine;

public class LocationTeleportController : MonoBehaviour {
	
	public string levelToLoad;
	public Transform spawnPoint;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "Player"){
			
			other.GetComponent<PonyMovementController>().StopMove();
			LoadingManager.instance.levelToLoad = levelToLoad;
			
			if(Application.loadedLevelName.Equals(PWGlobal.Location["FARM"]) && TutorialManager.instance.IsTutorialScenario() && TutorialManager.instance.CanShowInfoWindow(12) && !TutorialManager.instance.tutorial){
				
				TutorialManager.instance.ShowInfoWindow(12);	
				
			}else{
				
				DataManager.instance.SaveGame();
				
				SceneFadeInOut.instance.FadeToBlack("ShowLoadingFarm");
			
			}
			
		}
		
	}
}
