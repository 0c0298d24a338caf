/*
 * Moves the tutorial on when the player enters this trigger: the joystick hint is hidden and the
 * sniff hint shown. The collider is then turned off so it only fires once.
 */
using UnityEngine;

public class ForwardTutorialScript : MonoBehaviour {

	UIManagerObject UIManager;
	void Start () {

		UIManager = GameObject.FindGameObjectWithTag ("UIManager").GetComponent<UIManagerObject> ();
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			UIManager.HideJoystickTutorial();
			UIManager.ShowSniffTutorial();
			GetComponent<BoxCollider>().enabled = false;
		}
	}

}
