using UnityEngine;
using System.Collections;

public class GangThief : MonoBehaviour {

	public float time = 1f;

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (time);
		// After time seconds, the Animator is switched off and the pose freezes.
		GetComponent<Animator> ().enabled=false;

	}

	// Update is called once per frame
	void Update () {
	
	}
}
