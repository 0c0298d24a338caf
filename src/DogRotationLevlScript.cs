/*
 * Spins this object about its up axis, one full turn every two seconds, from each time it is
 * enabled; a new turn starts when one ends.
 */
using UnityEngine;
using System.Collections;

public class DogRotationLevlScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}

	private void OnEnable()
	{
		StartCoroutine (Rotate(2f));
	}
	public IEnumerator Rotate(float duration)
	{ 
		Quaternion startRot = transform.localRotation; 
		float t = 0.0f; 
		while (t < duration) 
		{ 
			t += Time.deltaTime; 
			// The angle grows linearly with elapsed time: at 1 of 2 seconds it is 180 degrees.
			transform.localRotation = startRot * Quaternion.AngleAxis(t / duration * 360f, Vector3.up); 
            yield return null; 
		} 
		StartCoroutine (Rotate(2f));
		 
		transform.rotation = startRot;
	}
}
