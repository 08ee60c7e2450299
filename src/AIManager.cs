using UnityEngine;

public class AIManager : MonoBehaviour {

	public static AIManager instance;
	// The scene's AI ponies, and the looks they take from the save, index for index.
	public GameObject[] ponies;
	public PonyAI[] looks;

	private void Awake(){
		instance = this;
	}

	public void SetPoniesLook(){
		PonyAI[] saved = DataManager.instance.gc.poniesAI.ponies;
		looks = new PonyAI[ponies.Length];
		for(int i = 0; i < ponies.Length && i < saved.Length; i++){
			looks[i] = saved[i];
			ponies[i].name = Localization.Get(saved[i].name);
		}
	}
}
