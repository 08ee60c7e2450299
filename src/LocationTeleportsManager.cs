/*
 * Places the pony at a spawn point chosen by how it arrived in the current scene.
 * SetPonySpawnPoint hands over to MinigameTeleportsManager after a minigame and uses the makeover
 * studio point once in the city. Otherwise it picks a teleport controller's spawn point from the
 * current level and the saved lastLocation. SetPosAndRot performs the move around the
 * NavMeshAgent.
 */
using UnityEngine;

public class LocationTeleportsManager : MonoBehaviour {

    public static LocationTeleportsManager instance;
	/// <summary>
	/// Each scene's branch reads fixed indices: up to 2 in CITY, PARK and EC, up to 1 in PONDS and
	/// FOREST, and only 0 on the farm. The array must be at least that long.
	/// </summary>
	public LocationTeleportController[] teleportControllers;
	public Transform makeoverStudioSpawnPoint;

	void Awake(){
		instance = this;
	}

	void Start(){
	}
	
	void Update(){
    
	}

	public void SetPonySpawnPoint(Transform t){
		// A minigame return takes precedence, and the instance check lets scenes without a
		// MinigameTeleportsManager fall through.
		if(MinigameTeleportsManager.instance && DataManager.instance.gc.info.lastMinigame != string.Empty){
			MinigameTeleportsManager.instance.SetPonySpawnPoint(t);
		} else {
			// The studio point is used once, because the flag is cleared right after the move; the
			// next arrival follows the normal rules.
			if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()] && DataManager.instance.gc.info.wasInMakeoverStudio == 1 && makeoverStudioSpawnPoint){
				SetPosAndRot(t, makeoverStudioSpawnPoint);
				DataManager.instance.gc.info.wasInMakeoverStudio = 0;
			} else {
				string previousLocation = DataManager.instance.gc.info.lastLocation;
				// On the farm the pony moves only when arriving from elsewhere; reloading the farm
				// itself leaves it where it was.
				if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
					if(previousLocation != PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					}
				} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()]){
					if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.PARK.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.PONDS.ToString()]){
						// Example: entering the city from PONDS uses teleportControllers[1], while
						// entering from FOREST uses [2]. A previous location that matches no
						// branch leaves the pony untouched.
						SetPosAndRot(t, teleportControllers[1].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.EC.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.FOREST.ToString()]){
						SetPosAndRot(t, teleportControllers[2].spawnPoint);
					}
				} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.PARK.ToString()]){
					if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.PARK.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.EC.ToString()]){
						SetPosAndRot(t, teleportControllers[1].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.PONDS.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.FOREST.ToString()]){
						SetPosAndRot(t, teleportControllers[2].spawnPoint);
					}
				} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.EC.ToString()]){
					if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.EC.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.PARK.ToString()]){
						SetPosAndRot(t, teleportControllers[1].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.PONDS.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.FOREST.ToString()]){
						SetPosAndRot(t, teleportControllers[2].spawnPoint);
					}
				} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.PONDS.ToString()]){
					if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.PONDS.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.PARK.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.FOREST.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.EC.ToString()]){
						SetPosAndRot(t, teleportControllers[1].spawnPoint);
					}
				} else if(Application.loadedLevelName == PWGlobal.Location[PWGlobal.LocationType.FOREST.ToString()]){
					if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.FOREST.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.PONDS.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.PARK.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.CITY.ToString()] || previousLocation == PWGlobal.Location[PWGlobal.LocationType.FARM.ToString()]){
						SetPosAndRot(t, teleportControllers[0].spawnPoint);
					} else if(previousLocation == PWGlobal.Location[PWGlobal.LocationType.EC.ToString()]){
						SetPosAndRot(t, teleportControllers[1].spawnPoint);
					}
				}
			}
		}
	}

	/// <summary>
	/// The agent is stopped and disabled before the transform is moved, so it cannot overwrite the
	/// new pose. Position and rotation updates are switched back on only after the agent is
	/// re-enabled at the spawn point.
	/// </summary>
	private void SetPosAndRot(Transform pony, Transform spawnPoint){
		NavMeshAgent agent = pony.gameObject.GetComponent<NavMeshAgent>();
		agent.Stop(true);
		agent.updatePosition = false;
		agent.updateRotation = false;
		agent.enabled = false;
		pony.position = spawnPoint.position;
		pony.eulerAngles = spawnPoint.eulerAngles;
		agent.enabled = true;
		agent.updatePosition = true;
		agent.updateRotation = true;
	}
}
