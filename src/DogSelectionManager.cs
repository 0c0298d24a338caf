/*
 * Runs the dog selection and level selection menus. Saved data in PrefsManager decides which dogs
 * are owned, how many coins there are and which level is chosen. Next and back buttons move
 * selectedDogValue through 0..4, and ShowDog shows that dog. UnlockDog spends coins on the dog
 * ShowDog last showed. A finished rewarded video, reported by the AdsManager.OnVideoFinish event,
 * adds coins. Level buttons save the chosen level, and LoadGamePlay loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DogSelectionManager : MonoBehaviour
{
	/// <summary>
	/// Index of the dog being browsed, from 0 to 4. RedirectToDogSelection resets it to 0.
	/// </summary>
	int selectedDogValue;
	public GameObject[] selectedDogArray;
	public GameObject[] selectedDogPanel;
/// <summary>
/// Level buttons in level order. Child 1 of each is the selected marker. OffLevelsValue needs at
/// least 10 entries.
/// </summary>
public GameObject[] AllLevls;
	public GameObject nextBtn,backBtn;

	public GameObject dogSelectionCanvas; // parent canvas
	public GameObject menuCanvas;         // First Screen
	public GameObject levelSelectionCanvas;

	public GameObject lockSprite;
	public GameObject LOADING;
	public GameObject Play;

	public GameObject textPannel;

	public GameObject getcoinButton;

	public Text coinText;
	private bool isReadyForPurchase;
	/// <summary>
	/// Dog last passed to ShowDog. UnlockDog reads it to decide which dog's ownership to save.
	/// </summary>
	int ActiveDog = 1;

	public GameObject adsPanel;
	public GameObject adsSuccessful;
	public GameObject adsFail;
	public GameObject noAdsButton;
	void Start ()
	{
		CheckForAdButton ();
		coinText.text=""+PrefsManager.GetCoinsValue ();
		CheckPanel ();
		}

	void CheckForAdButton(){
		if (PrefsManager.GetAdValue() == 0) {
		
			noAdsButton.SetActive(true);
		} else 
		{
			noAdsButton.SetActive (false);
		}
	}
	/// <summary>
	/// Hides the lock overlay (child 0) on panels 1 to 4 for each owned dog. Dog 0 is never checked
	/// here, because ShowDog never locks it.
	/// </summary>
	void CheckPanel(){

		if (PrefsManager.GetDogOneState () == 1) {
			selectedDogPanel [1].transform.GetChild (0).gameObject.SetActive (false);
			lockSprite.SetActive (false);
			Debug.Log ("Dog 1");
		}
		if (PrefsManager.GetDogTwoState () == 1) {
			selectedDogPanel [2].transform.GetChild (0).gameObject.SetActive (false);
			lockSprite.SetActive (false);
			Debug.Log ("Dog 2");
		}
		if (PrefsManager.GetDogThreeState () == 1) {
			selectedDogPanel [3].transform.GetChild (0).gameObject.SetActive (false);
			lockSprite.SetActive (false);
			Debug.Log ("Dog 3");
		}
		if (PrefsManager.GetDogFourState () == 1) {
			selectedDogPanel [4].transform.GetChild (0).gameObject.SetActive (false);
			lockSprite.SetActive (false);
			Debug.Log ("Dog 4");
		}
	}

/// <summary>
/// Moves up to dog 4. Another press at 4 only hides next and shows back; for example, 3 goes to 4,
/// and pressing again at 4 swaps the buttons.
/// </summary>
public void OnNextPressed()
	{
		if(selectedDogValue<4){
			
			selectedDogValue+=1;
			ShowDog (selectedDogValue);
		}else
		{
			nextBtn.SetActive (false);

			backBtn.SetActive (true);
		}

	}

/// <summary>
/// Mirrors OnNextPressed: moves down to dog 0, and another press at 0 shows next and hides back.
/// </summary>
public void OnBackPressed()
	{
		if(selectedDogValue>0){

			selectedDogValue-=1;
			ShowDog (selectedDogValue);
		}else
		{
			nextBtn.SetActive (true);

			backBtn.SetActive (false);
		}
	}

	/// <summary>
	/// Expects val between 0 and 4, because both arrays are indexed by it and at least five entries
	/// are read.
	/// </summary>
	public void ShowDog(int val)
	{	SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
		ActiveDog = val;
        
		// Dogs 1 to 4 show the lock and hide Play while their saved state is 0. Dog 0, or any
		// owned dog, takes the final branch.
		if (val == 1 && PrefsManager.GetDogOneState () == 0) {
			lockSprite.SetActive (true);
			Play.SetActive (false);
			Debug.Log (val + "");

		} else if (val == 2 && PrefsManager.GetDogTwoState () == 0) {
			lockSprite.SetActive (true);
			Play.SetActive (false);
			Debug.Log (val + "");
		
		} else if (val == 3 && PrefsManager.GetDogThreeState () == 0) {
			lockSprite.SetActive (true);
			Play.SetActive (false);
			Debug.Log (val + "");
		} else if (val == 4 && PrefsManager.GetDogFourState () == 0) {
			lockSprite.SetActive (true);
			Play.SetActive (false);
			Debug.Log (val + "");
		} else{
			
			lockSprite.SetActive (false);
			Play.SetActive (true);
		}

		// All five dogs and panels are hidden first, so only the chosen pair stays visible.
		for (int a=0; a<5; a++) {
						
						selectedDogArray [a].SetActive (false);
			selectedDogPanel[a].SetActive(false);

				}

		// The shown dog is saved as the selection at once, even when it is still locked.
		PrefsManager.SetSelectedDogValue (val);


						selectedDogArray [val].SetActive (true);
		selectedDogPanel[val].SetActive(true);

    }


	/// <summary>
	/// Whatever the ownership checks find, the level selection canvas is opened at the end and
	/// level 1 is preselected through SetLevelValue.
	/// </summary>
	public void SelectDogPlay()
	{
		if (PrefsManager.GetDogOneState () == 1) {
			
			levelSelectionCanvas.SetActive(true);

		}
		else if(PrefsManager.GetDogTwoState()==1)
		{
			
			levelSelectionCanvas.SetActive(true);
			
		}
		else if(PrefsManager.GetDogThreeState()==1)
		{
			
			levelSelectionCanvas.SetActive(true);
			
		}
		else if(PrefsManager.GetDogFourState()==1)
		{
			levelSelectionCanvas.SetActive(true);
		}
		else if(ActiveDog==1)
		{
			lockSprite.SetActive(false);
		}

		levelSelectionCanvas.SetActive(true);
		
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
		SetLevelValue(1);
		
	}

	public void LevelSelectionPlay()
	{

	}

	

	/// <summary>
	/// Dog 0 is shown so the display matches the reset index. The get-coin button only appears if
	/// AdsManager reports an ad is available.
	/// </summary>
	public void RedirectToDogSelection()
	{
		dogSelectionCanvas.SetActive (true);
		menuCanvas.SetActive (false);
		selectedDogValue = 0;
		ShowDog (0);
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
		AdsManager.instance.HideRectangleBanner();
		if(AdsManager.instance.CheckAdvertisement())
		{
			getcoinButton.SetActive (true);
		}
	}

	public void ShowRewardAds()
	{
		AdsManager.instance.ShowOnlyUnityReward ();
	}
	public void BackToMainCanvas()
	{
		dogSelectionCanvas.SetActive (false);
		menuCanvas.SetActive (true);
		SoundManager.Instance.PlayOneShotSounds (SoundManager.Instance.click);
        AdsManager.instance.ShowRewardedAd();
        AdsManager.instance.showAdsSequences();
	}

	public void BackFromLevelScreen()
	{
		levelSelectionCanvas.SetActive (false);
		dogSelectionCanvas.SetActive (true);
		SoundManager.Instance.PlayOneShotSounds (SoundManager.Instance.click);
        AdsManager.instance.showAdsSequences();
    }

	/// <summary>
	/// Levels are 1-based: lValue 1 marks AllLevls[0]. All markers are cleared first so only one
	/// stays on.
	/// </summary>
	public void SetLevelValue(int lValue)
	{
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
		PrefsManager.SetCurrentLevel (lValue);
		OffLevelsValue();
		AllLevls [lValue-1].transform.GetChild (1).gameObject.SetActive (true);

	}
	public void OffLevelsValue()
	{
		for(int a=0;a<10;a++)
		{
			AllLevls [a].transform.GetChild (1).gameObject.SetActive (false);
			
		}
	}
	/// <summary>
	/// The loading overlay is turned on before the load of build index 2.
	/// </summary>
	public void LoadGamePlay()
	{	
		LOADING.SetActive (true);
		
		SceneManager.LoadScene (2);
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);
		
	}

	/// <summary>
	/// dogVal is the price. The branch is picked by ActiveDog and needs coins of at least that
	/// price. For example, with 1200 coins, a price of 1000 and ActiveDog 2, dog two is saved as
	/// owned and 200 coins remain. ActiveDog 0, or too few coins, ends in the not-enough-cash
	/// message.
	/// </summary>
	public void UnlockDog(int dogVal)
	{
		SoundManager.Instance.PlayOneShotSounds(SoundManager.Instance.click);

		

		if (PrefsManager.GetCoinsValue () >= dogVal && ActiveDog == 1) {
			isReadyForPurchase = true;
			PrefsManager.SetDogOneState (1);
			selectedDogPanel [ActiveDog].transform.GetChild (0).gameObject.SetActive (false);
			lockSprite.SetActive (false);
			Play.SetActive (true);

			PrefsManager.SetCoinsValue (PrefsManager.GetCoinsValue () - dogVal);
			coinText.text = PrefsManager.GetCoinsValue () + "";
			textPannel.GetComponentInChildren<Text> ().text = "congratulation perchase successfully.";
			textPannel.SetActive (true);
			// Invoke finds OffPannel by its name string, so renaming that method stops the message
			// from closing.
			Invoke("OffPannel",1.5f);

		} else if (PrefsManager.GetCoinsValue () >= dogVal && ActiveDog == 2) {
			isReadyForPurchase=true;
			PrefsManager.SetDogTwoState(1);
			selectedDogPanel[ActiveDog].transform.GetChild (0).gameObject.SetActive (false);
			lockSprite.SetActive (false);
			Play.SetActive (true);
			PrefsManager.SetCoinsValue (PrefsManager.GetCoinsValue() - dogVal);

			coinText.text = PrefsManager.GetCoinsValue() + "";
			textPannel.GetComponentInChildren<Text> ().text = "congratulation perchase successfully.";
			textPannel.SetActive (true);
			Invoke("OffPannel",1.5f);
		}
		else if (PrefsManager.GetCoinsValue () >= dogVal && ActiveDog == 3) {
			isReadyForPurchase=true;
			PrefsManager.SetDogThreeState(1);
			selectedDogPanel[ActiveDog].transform.GetChild (0).gameObject.SetActive (false);
			lockSprite.SetActive (false);
			Play.SetActive (true);
			PrefsManager.SetCoinsValue (PrefsManager.GetCoinsValue() - dogVal);
			
			coinText.text = PrefsManager.GetCoinsValue() + "";
			textPannel.GetComponentInChildren<Text> ().text = "congratulation perchase successfully.";
			textPannel.SetActive (true);
			Invoke("OffPannel",1.5f);
		}else if (PrefsManager.GetCoinsValue () >= dogVal && ActiveDog == 4) {
			isReadyForPurchase=true;
			PrefsManager.SetDogFourState(1);
			selectedDogPanel[ActiveDog].transform.GetChild (0).gameObject.SetActive (false);
			lockSprite.SetActive (false);
			Play.SetActive (true);
			PrefsManager.SetCoinsValue (PrefsManager.GetCoinsValue() - dogVal);
			
			coinText.text = PrefsManager.GetCoinsValue() + "";
			textPannel.GetComponentInChildren<Text> ().text = "congratulation perchase successfully.";
			textPannel.SetActive (true);
			Invoke("OffPannel",1.5f);
		} else {
			Debug.Log ("you not have enough cash");
			textPannel.GetComponentInChildren<Text> ().text = "You Dont have Enough Cash.";
			textPannel.SetActive (true);
			Invoke("OffPannel",1.5f);
		}
	}

	public void OffPannel()
	{
		textPannel.SetActive (false);
	}

	public void CheckForGetCoin()
	{
       
	}
    /// <summary>
    /// The handler is attached only while this object is enabled and removed in OnDisable, so the
    /// static event does not call a disabled manager.
    /// </summary>
    public void OnEnable()
        {
        AdsManager.OnVideoFinish += GiveReward;
	}
    public void OnDisable()
       {
        AdsManager.OnVideoFinish -= GiveReward;
    }
    public void GiveReward()
{
		// Each finished video adds 500 coins, then shows the message and updates the label.
		PrefsManager.SetCoinsValue(PrefsManager.GetCoinsValue() + 500 );
		textPannel.GetComponentInChildren<Text> ().text = "You Get Rewarded $500.";
		textPannel.SetActive (true);
		Invoke("OffPannel",1.5f);
		coinText.text=""+PrefsManager.GetCoinsValue ();
		
	}
}
