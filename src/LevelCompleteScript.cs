/*
 * Runs the level complete panel. Each time the panel is enabled it shows ads, pays the reward for
 * the current level and unlocks the next level. The next and replay buttons reload the active
 * scene; replay also sets a static flag for LevelSpawningManager.
 */
using UnityEngine;
using UnityEngine.Advertisements;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelCompleteScript : MonoBehaviour 
{
	/// <summary>
	/// Replay sets this to true and Start clears it. LevelSpawningManager reads it to choose Replay
	/// over CreateLevel.
	/// </summary>
	public static bool oneTimeInstantiate = false;
	LevelSpawningManager LEVEL_SPAWN_MANAGER;
	int reward;
	public GameObject LOADING;
	public GameObject nextbutton;
	public Text textReward;

	void Start()
	{
		oneTimeInstantiate = false;
	}

void OnEnable()
{
	// Level 10 or above has no next level, so the button is hidden.
	if(PrefsManager.GetCurrentLevel()>=10)
	{
		nextbutton.SetActive (false);
	}
     AdsManager.instance.ShowRewardedAd();
    AdsManager.instance.ShowRectangleBanner();
   
   // The reward table is 0-based: level 3 pays reward[2].
   reward = LevelManger.instance.reward [PrefsManager.GetCurrentLevel() - 1];

		textReward.text = "Reward : " + reward;
		PrefsManager.SetCoinsValue (PrefsManager.GetCoinsValue () + reward);

	// Only finishing the highest unlocked level raises the unlock count. With the count at 3,
	// finishing level 3 sets it to 4, but replaying level 2 changes nothing.
	if (PrefsManager.GetCurrentLevel () >= PrefsManager.GetLevelLocking ()) {
		PrefsManager.SetLevelLocking(PrefsManager.GetLevelLocking ()+1);
	}
}


	public void NextButtonEvent()
	{
		LOADING.SetActive (true);
		PrefsManager.SetCurrentLevel (PrefsManager.GetCurrentLevel () + 1);
		
		gameObject.SetActive(false);
       AdsManager.instance.HideRectangleBanner();
        // The same scene reloads with the level raised by one, so the level spawner builds the
        // next level.
        SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		PrefsManager.isLeveLScreen = true;
	}

	
	public void ReplayButtonEvent()
	{
		PrefsManager.SetCurrentLevel (PrefsManager.GetCurrentLevel ());
		oneTimeInstantiate = true;
		gameObject.SetActive (false);
		AdsManager.instance.HideRectangleBanner();
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}

}
