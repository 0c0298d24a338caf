using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	public float time;

	void Start ()
	{
		// Hides this object after time seconds; Invoke follows scaled time.
		Invoke ("False", time);
	}

	void False()
	{
		gameObject.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
