using UnityEngine;

/// <summary>
/// This class has no behaviour, and attaching it changes nothing.
/// </summary>
public class TestLabelController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
