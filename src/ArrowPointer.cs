/*
 * Turns this object each physics step to face a tagged target picked two seconds after start: the
 * enemy, or the object tagged Proof when isInvestigatedLevel is set.
 */
using UnityEngine;
using System.Collections;

public class ArrowPointer : MonoBehaviour {
	GameObject enemy;
	public bool isInvestigatedLevel;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(2f);
		if(!isInvestigatedLevel){
			enemy = GameObject.FindGameObjectWithTag ("Enemy");
		}else{
			ShowPointer();
		}


	}
	void ShowPointer(){
		enemy = GameObject.FindGameObjectWithTag ("Proof");

	}

	void FixedUpdate () {
		if (enemy != null) {
			transform.LookAt (enemy.transform);
		}
	}
}
