/*
 * Removes this bag after the dog sniffs it. Once the player enters the trigger, a loop waits for
 * GameManager.isSniffed, then destroys the bag 0.3 seconds later. For the bag marked SecretOne on
 * investigated levels, it also switches from the proof arrow back to the main arrow.
 */
using UnityEngine;
using System.Collections;

public class SecretBag : MonoBehaviour {
	public bool SecretOne;
	bool checkBag;

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Checks every 0.2 seconds. Setting checkBag ends the loop, and Destroy removes the object at
	/// the end of the frame, so the code after it still runs.
	/// </summary>
	IEnumerator SniffFunctionality (){
		while(!checkBag){


		if (SecretOne == false && GameManager.isSniffed == true) {
			yield return new WaitForSeconds (0.3f);
			Destroy (this.gameObject);
			checkBag=true;
			StopCoroutine (SniffFunctionality ());
		} else if (SecretOne == true && GameManager.isSniffed == true) {
			yield return new WaitForSeconds (0.3f);
			Destroy (this.gameObject);
			checkBag=true;
			StopCoroutine (SniffFunctionality ());
			// The arrow swap only happens when PlayerController marked this as an investigated
			// level.
			if (GameObject.FindGameObjectWithTag ("ProofArrow").GetComponent<ArrowPointer> ().isInvestigatedLevel) {
				GameObject.FindGameObjectWithTag ("ProofArrow").transform.GetChild (0).gameObject.SetActive (false);
				GameObject.FindGameObjectWithTag ("Arrow").transform.GetChild (0).gameObject.SetActive (true);
			}
		} 
		yield return new WaitForSeconds (0.2f);
	}
	}


	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Player") 
		{
			StartCoroutine(SniffFunctionality ());	
		}
		
	}
}
