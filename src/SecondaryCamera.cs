/*
 * Plays a six-second intro with this camera. It sets time scale to 1 so the wait runs, hides the
 * first child of MainCanvas, shows it again and then deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class SecondaryCamera : MonoBehaviour {

	// Use this for initialization
	
	IEnumerator Start () 
	{
		Time.timeScale = 1f;
		GameObject.FindGameObjectWithTag ("MainCanvas").transform. GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds(6f);
		GameObject.FindGameObjectWithTag ("MainCanvas").transform. GetChild (0).gameObject.SetActive (true);
		gameObject.SetActive (false);
	}
	
	
}
