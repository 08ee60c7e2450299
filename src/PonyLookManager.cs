/*
 * Shows or hides the pony portrait object as told.
 */
using UnityEngine;

public class PonyLookManager : MonoBehaviour {

	public static PonyLookManager instance;
	public GameObject portrait;

	private void Awake(){
		instance = this;
	}

	public void IsActive(bool state){
		portrait.SetActive(state);
	}
}
