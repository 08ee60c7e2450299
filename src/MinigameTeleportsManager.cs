/*
 * Places a transform at the spawn point whose name equals the save's last minigame, copying its
 * position and rotation. With no match the transform stays where it is.
 */
using UnityEngine;

public class MinigameTeleportsManager : MonoBehaviour {

	public static MinigameTeleportsManager instance;
	// One spawn point a minigame, named after it.
	public Transform[] spawnPoints;

	private void Awake(){
		instance = this;
	}

	public void SetPonySpawnPoint(Transform t){
		foreach(Transform spawnPoint in spawnPoints){
			if(spawnPoint.name == DataManager.instance.gc.info.lastMinigame){
				t.position = spawnPoint.position;
				t.eulerAngles = spawnPoint.eulerAngles;
			}
		}
		// The name is cleared whether or not a point matched, so a later arrival is not moved
		// again.
		DataManager.instance.gc.info.lastMinigame = string.Empty;
	}
}
