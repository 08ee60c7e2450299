/*
 * Copies every character's position and rotation into its pony, then hands over to DataManager's
 * save.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseManager : MonoBehaviour {

	public static PauseManager instance;

	private void Awake(){
		instance = this;
	}

	/// <summary>
	/// Writes the characters' positions into their ponies, then saves.
	/// </summary>
	public void SaveGame(){
		List<GameObject> characters = CharactersManager.instance.characters;
		// Characters and ponies share indexes, and the loop runs over the characters, so the save
		// must have a pony for each character.
		for(int i = 0; i < characters.Count; i++){
			DataManager.instance.gc.ponies[i].position = characters[i].transform.position;
			DataManager.instance.gc.ponies[i].rotation = characters[i].transform.eulerAngles;
		}
		// DataManager.SaveGame also records the location being left and the game time before
		// writing.
		DataManager.instance.SaveGame();
	}
}
