using UnityEngine;

public class LoadingCloudsController : MonoBehaviour {
	
	public TweenPosition[] cloudsTP;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StartClouds(){
		
		for(int i=0;i<cloudsTP.Length;i++){
			// Rewinding first makes each call restart every cloud from its starting position.
			cloudsTP[i].ResetToBeginning();
			cloudsTP[i].PlayForward();
		}
		
	}
	
	public void StopClouds(){
		
		for(int i=0;i<cloudsTP.Length;i++){
			// Disabling the tweens freezes the clouds where they are.
			cloudsTP[i].enabled = false;
		}
		
	}
}
