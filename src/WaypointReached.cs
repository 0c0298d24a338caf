/*
 * Moves the enemy along waypoints. When the object tagged Enemy enters this trigger, its
 * NavMeshAgent is sent to nextDestination; isLastPoint is not read here.
 */
using UnityEngine;

public class WaypointReached : MonoBehaviour {

	public GameObject nextDestination;
	GameObject enemy;
	public bool isLastPoint;
	// Use this for initialization
	void Start () {
		enemy = GameObject.FindGameObjectWithTag ("Enemy");
	}
	
	void OnTriggerEnter (Collider other) {

		if (other.gameObject.tag == "Enemy")
		{
			enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(nextDestination.transform.position);
		}
	}
}
