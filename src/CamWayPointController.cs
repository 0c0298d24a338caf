/*
 * Chains waypoints for the camera tagged CinematicCam. When that camera enters this trigger, its
 * NavMeshAgent is sent to the next point, or the camera is switched off if this is the last point.
 */
using UnityEngine;

public class CamWayPointController : MonoBehaviour {

	// Use this for initialization
	GameObject cinematicCam;
	public GameObject nextDestinationPoint;
	public bool isLastDestination;
	void Start () {

		cinematicCam = GameObject.FindGameObjectWithTag ("CinematicCam");
	
	}
	void OnTriggerEnter (Collider other) {
		
		if (other.gameObject.tag == "CinematicCam")
		{
			if(!isLastDestination){
				cinematicCam.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(nextDestinationPoint.transform.position);
				}
			else
				{
					cinematicCam.SetActive(false);
				}
			
		}
	}
}
