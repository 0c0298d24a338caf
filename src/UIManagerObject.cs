/*
 * Switches the gameplay panels it holds on or off; other scripts reach it through the static
 * instance set in Awake, so they can only use it once this object has woken.
 */
using UnityEngine;

/// <summary>
/// The gameplay panels: level complete (it holds LevelCompleteScript), level fail and the tutorials.
/// </summary>
public class UIManagerObject : MonoBehaviour
{
	public static UIManagerObject instance;
	public GameObject changetoDrive;
	public GameObject levelComplete;
	public GameObject levelFail;
	public GameObject joystickTutorial;
	public GameObject sniffTutorial;
	public GameObject barkTutorial;
	public GameObject attackTutorial;

	void Awake ()
	{
		instance = this;
	}

	public void ShowLevelComplete ()
	{
		levelComplete.SetActive (true);
	}

	public void LevelFailAfter (float time)
	{
		// Invoke finds ShowLevelFail by name after time seconds, so renaming that method breaks
		// the delayed call.
		Invoke ("ShowLevelFail", time);
	}

	void ShowLevelFail ()
	{
		levelFail.SetActive (true);
	}

	public void HideJoystickTutorial ()
	{
		joystickTutorial.SetActive (false);
	}

	public void ShowSniffTutorial ()
	{
		sniffTutorial.SetActive (true);
	}

	public void ShowBarkTutorial ()
	{
		barkTutorial.SetActive (true);
	}

	public void ShowAttackTutorial ()
	{
		attackTutorial.SetActive (true);
	}
}
