/*
 * Stops the pony's navigation agent when asked.
 */
using UnityEngine;

public class PonyMovementController : MonoBehaviour {

	public void StopMove(){
		GetComponent<NavMeshAgent>().Stop(true);
	}
}
