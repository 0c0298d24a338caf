/*
 * Stores the chosen level number in PrefsManager and loads build index 2, which should be read
 * after a level is chosen.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionManager : MonoBehaviour {

	
	void Start ()
	{
		


	}

	public void SetLevelValue( int lValue)
	{
		PrefsManager.SetCurrentLevel (lValue);
	}

	public void LoadGamePlay()
	{	
		SceneManager.LoadScene (2);
	}


}
