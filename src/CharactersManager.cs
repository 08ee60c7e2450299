using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharactersManager : MonoBehaviour {

	public static CharactersManager instance;
	// One character a pony, index for index.
	public List<GameObject> characters = new List<GameObject>();

	private void Awake(){
		instance = this;
	}

	/// <summary>
	/// Makes one character a frame; the active pony is the player, placed at the spawn point for the
	/// location it came from and followed on the map.
	/// </summary>
	public IEnumerator LoadCharacters(Pony[] ponies){
		for(int i = 0; i < ponies.Length; i++){
			GameObject go = new GameObject(ponies[i].name);
			go.transform.position = ponies[i].position;
			go.transform.eulerAngles = ponies[i].rotation;
			go.transform.localScale = ponies[i].scale;
			go.AddComponent<Collider>();
			go.AddComponent<NavMeshAgent>();
			go.AddComponent<PonyMovementController>();
			if(i == DataManager.instance.gc.info.activePony){
				go.tag = "Player";
				if(LocationTeleportsManager.instance){
					LocationTeleportsManager.instance.SetPonySpawnPoint(go.transform);
				}
				if(MapManager.instance){
					MapManager.instance.pony = go;
				}
			}
			characters.Add(go);
			yield return null;
		}
		LocationManager.instance.CharactersLoaded(true);
	}
}
