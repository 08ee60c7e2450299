/*
 * Swings two gate doors open around their local Y axis while the player is inside the trigger and
 * shuts them after the player leaves. Each frame LerpAngle moves each door a fraction deltaTime *
 * speed of the remaining angle toward its target, so the motion eases out.
 */
using UnityEngine;

public class OpenGateController : MonoBehaviour {
	
	public Transform doorRight;
	public Transform doorLeft;
	private bool opening = false;
	private bool closing = false;
	public float speed = 4.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(opening){
			
			float leftAngle = Mathf.LerpAngle(doorLeft.localEulerAngles.y,-90f,Time.deltaTime * speed);
			doorLeft.localEulerAngles = new Vector3(0,leftAngle,0);
			
			float rightAngle = Mathf.LerpAngle(doorRight.localEulerAngles.y,90,Time.deltaTime * speed);
			doorRight.localEulerAngles = new Vector3(0,rightAngle,0);
			
			// Only the right door's angle ends the motion; once it reaches 90 both doors are
			// snapped to their exact end angles and opening stops.
			if(rightAngle >= 90){
				doorLeft.localEulerAngles = new Vector3(0,-90,0);
				doorRight.localEulerAngles = new Vector3(0,90,0);
				opening = false;
			}
		}
		
		if(closing){
			
			float leftAngle = Mathf.LerpAngle(doorLeft.localEulerAngles.y,0,Time.deltaTime * speed);
			doorLeft.localEulerAngles = new Vector3(0,leftAngle,0);
			
			float rightAngle = Mathf.LerpAngle(doorRight.localEulerAngles.y,0,Time.deltaTime * speed);
			doorRight.localEulerAngles = new Vector3(0,rightAngle,0);
			
			// On closing, both doors are snapped to 0 once the right door's angle is at or below
			// 0.
			if(rightAngle <= 0){
				doorLeft.localEulerAngles = new Vector3(0,0,0);
				doorRight.localEulerAngles = new Vector3(0,0,0);
				closing = false;
			}
			
		}
		
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "Player"){
			// Clearing the opposite flag keeps the open and close motions from both running in the
			// same frame.
			closing = false;
			opening = true;
		}

	}
	
	void OnTriggerExit(Collider other){
		
		if(other.tag == "Player"){
			opening = false;
			closing = true;
		}
		
	}
}
