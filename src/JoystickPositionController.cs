/*
 * On screens whose width-to-height ratio is below 1.4, such as 4:3 (1.33), moves the object to
 * position4by3From and retargets its TweenPosition to the 4by3 pair; wider screens keep the
 * tween's own values.
 */
using UnityEngine;

public class JoystickPositionController : MonoBehaviour {
	
	public Vector3 position4by3From;
	public Vector3 position4by3To;
	
	private TweenPosition tp;
	
	private bool otherRes = false;
	private float aspectValue = 1.4f;
	
	void Awake(){
		tp = this.GetComponent<TweenPosition>();
	}
	// Use this for initialization
	void Start () {
		
		// Multiplying by 1f forces float division; 1024 / 768 in int math would give 1.
		float aspect = 1f * Screen.width / Screen.height;
		
		if(aspect < aspectValue){
			otherRes = true;
		}
		
		if(otherRes){
			this.transform.localPosition = position4by3From;
			tp.from = position4by3From;
			tp.to = position4by3To;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
