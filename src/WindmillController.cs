using UnityEngine;

public class WindmillController : MonoBehaviour {
	
	public Transform windmill;
	public float speed = 5;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// speed is in degrees per second, turning around the local negative X axis.
		windmill.Rotate(-Vector3.right * Time.deltaTime * speed);
		
	}
}
