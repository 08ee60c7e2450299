using UnityEngine;

public class HealthManager : MonoBehaviour {

	public static HealthManager instance;
	// The chance in percent that one roll makes the active pony ill.
	public int illnessChance = 5;

	private void Awake(){
		instance = this;
	}

	public void RandomIllness(PWGlobal.IllnessType type){
		if(Random.Range(0, 100) < illnessChance){
			DataManager.instance.gc.ponies[DataManager.instance.gc.info.activePony].health = "HEALTH_" + type;
		}
	}
}
