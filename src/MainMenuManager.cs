/*
 * Sets up the main menu. It starts GameAnalytics and background music, shows banners, and handles
 * the quit dialog, store links and the sound toggle. The saved sound value is 0 when muted and 1
 * when on.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

	public class MainMenuManager : MonoBehaviour 
{

	public GameObject soundon;
	public GameObject soundoff;
	public GameObject exitdialog;
	// Use this for initialization
	void Start () 
	{	
		GameAnalytics.Initialize ();

		// Start only picks which toggle to show: soundon appears when the saved value is 0, the
		// muted state written by MuteEvent.
		if(PrefsManager.GetSoundsValue()==0)
		{
			soundon.SetActive(true);
		}
		else
		{
			soundoff.SetActive(true);
		}
		
		SoundManager.Instance.PlayAudio(SoundManager.Instance.BgSound);
        SoundManager.Instance.gameObject.GetComponent<AudioSource> ().volume = 1f;

		
        AdsManager.instance.ShowupperBanner();
        AdsManager.instance.ShowRectangleBanner();



	}


	/// <summary>
	/// Opens the exit confirmation. The rectangle banner is hidden while it is up, and No shows it
	/// again.
	/// </summary>
	public void QuitBtnEvent()
	{
		
		exitdialog.SetActive (true);
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
		AdsManager.instance.ShowRewardedAd();
		AdsManager.instance.HideRectangleBanner();
	}
	/// <summary>
	/// Opens an external store page in the browser.
	/// </summary>
	public void MoreGamesEvent()

	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
	}

	public void RateUsButtonEvent()
	{
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.app");
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
	}
	
	public void MuteEvent()
	{
		// Muting sets the global listener volume to zero and disables the AudioSource on the
		// SoundManager object and on its first child.
		AudioListener.volume=0;
		GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().enabled=false;
		GameObject.FindGameObjectWithTag ("SoundManager").transform.GetChild(0).gameObject.GetComponent<AudioSource> ().enabled=false;
		soundoff.SetActive(false);
		soundon.SetActive(true);
		PrefsManager.SetSoundsValue(0);
	}

	public void UnMuteEvent()
	{
		AudioListener.volume=1;
		GameObject.FindGameObjectWithTag("SoundManager").GetComponent<AudioSource>().enabled=true;
		GameObject.FindGameObjectWithTag ("SoundManager").transform.GetChild(0).gameObject.GetComponent<AudioSource> ().enabled=true;
		soundoff.SetActive(true);
		soundon.SetActive(false);
		PrefsManager.SetSoundsValue(1);
		AudioListener.volume=1;
	}
	
	
	/// <summary>
	/// Application.Quit has no effect in the editor; it ends a built player.
	/// </summary>
	public void yes()
	{
		Application.Quit();
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
	}
	
	public void No()
	{
		exitdialog.SetActive(false);
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
        AdsManager.instance.ShowRectangleBanner();
	}
	

}
