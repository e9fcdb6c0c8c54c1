/*
 * Sends the NavMeshAgent to targetPos once in Start, so it does not follow the target if the
 * target moves later. Update only logs the target, own and destination positions.
 */
using UnityEngine;

public class SampleNavMesh : MonoBehaviour {

	public Transform targetPos;
	private NavMeshAgent agent;


	// Use this for initialization
	void Start () {

		agent = GetComponent<NavMeshAgent> ();
		agent.SetDestination (targetPos.position);
	
	}
	
	
	void Update () {

		Debug.Log ("Target actual position " + targetPos.position);
		Debug.Log ("Player current position " + gameObject.transform.position);
		Debug.Log ("agent destination " + agent.destination);


	
	}
}
