/*
 * Turns the halo off for hours above 6 and below 19 and on otherwise, reading TimeManager's hour
 * each frame and writing enabled only when it needs to change.
 */
using UnityEngine;

public class LanternHaloController : MonoBehaviour {

	public Behaviour halo;
	
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(TimeManager.instance){
			if(TimeManager.instance.hours > 6 && TimeManager.instance.hours < 19){
				if(halo.enabled){
					halo.enabled = false;
				}
			}else if(TimeManager.instance.hours <= 6 || TimeManager.instance.hours >= 19){
				if(!halo.enabled){
					halo.enabled = true;
				}
			}	
		}
		
	}
}
