/*
 * Keeps this object facing the object tagged Enemy, which is found once at start, on every physics
 * step.
 */
using UnityEngine;

public class ArrowThiefPointer : MonoBehaviour {
	GameObject enemy;
	// Use this for initialization
	void Start () {
		enemy = GameObject.FindGameObjectWithTag ("Enemy");
	}
	
	void FixedUpdate () {
		if (enemy != null) {
			transform.LookAt (enemy.transform);
		}
	}
}
