/*
 * Holds one public flag for the keys, which EnableAllKeys sets to true.
 */
using UnityEngine;

public class HotKeyManager : MonoBehaviour {

	public static HotKeyManager instance;
	public bool keysEnabled;

	private void Awake(){
		instance = this;
	}

	public void EnableAllKeys(){
		keysEnabled = true;
	}
}
