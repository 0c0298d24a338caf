/*
 * Exercises the menu, the dog shop, the level screen and the ad manager through text commands.
 * Each check reads active objects, stored prefs or what the program printed, since banners, ads
 * and opened store pages show up only as console lines. Restart starts the program again with
 * PlayerPrefs kept, which is how the stored sound setting is checked. Coins and level locks are
 * seeded through PrefsManager before the screens are opened.
 */
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuStartInitialisesAnalyticsPlaysMusicAndShowsBanners ()
	{
		// Initialized is reset so that the menu start has to set it again.
		GameAnalytics.Initialized = false;
		string printed = Restart ();
		Assert.True (GameAnalytics.Initialized);
		// While sound is on, the SoundOff button is the one shown, and the reverse holds when
		// muted.
		Assert.True (Active ("SoundOff"));
		Assert.False (Active ("SoundOn"));
		AudioSource music = Get<AudioSource> ("SoundManager");
		Assert.True (music.isPlaying && music.loop);
		Assert.Equal ("BgSound", music.clip.name);
		Assert.Contains ("banner admob-top-left shown", printed);
		Assert.Contains ("banner admob-top-right shown", printed);
		Assert.Contains ("banner admob-rectangle shown", printed);
	}

	[Fact]
	public void SoundOffAndOnAreStoredAndKeptAtTheNextStart ()
	{
		// Muting disables both audio sources at once and is stored, so the next start sets the
		// listener volume to 0 and shows SoundOn; unmuting brings the volume back to 1.
		Do ("click MenuCanvas MuteEvent");
		Assert.False (Get<AudioSource> ("SoundManager").enabled || Get<AudioSource> ("Effects").enabled);
		Restart ();
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Active ("SoundOn"));
		Assert.False (Active ("SoundOff"));
		Do ("click MenuCanvas UnMuteEvent");
		Assert.True (Get<AudioSource> ("Effects").enabled);
		Restart ();
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Active ("SoundOff"));
	}

	[Fact]
	public void ExitDialogHidesTheBannerUntilNoAndYesQuits ()
	{
		// The rectangle banner is hidden while the exit dialog is open and shown again on No; yes
		// sets Host.Quit.
		Assert.Contains ("banner admob-rectangle hidden", Do ("click MenuCanvas QuitBtnEvent"));
		Assert.True (Active ("ExitDialog"));
		Assert.Contains ("banner admob-rectangle shown", Do ("click MenuCanvas No"));
		Assert.False (Active ("ExitDialog"));
		Assert.Contains ("Opening https://play.google.com/store/apps/developer", Do ("click MenuCanvas MoreGamesEvent"));
		Assert.Contains ("Opening https://play.google.com/store/apps/details", Do ("click MenuCanvas RateUsButtonEvent"));
		Do ("click MenuCanvas QuitBtnEvent\nclick MenuCanvas yes");
		Assert.True (Host.Quit);
	}

	[Fact]
	public void ShopBrowsesTheDogsShowingLocksCoinsAndButtons ()
	{
		PrefsManager.SetCoinsValue (700);
		Do ("click DogSelection RedirectToDogSelection");
		Assert.False (Active ("MenuCanvas") || Active ("LockSprite"));
		Assert.True (Active ("Dog0") && Active ("PlayButton"));
		Assert.Equal ("700", Get<Text> ("Coins").text);
		Assert.True (Active ("NoAdsButton") && Active ("GetCoinsButton"));
		Do ("click DogSelection OnNextPressed");
		Assert.True (Active ("Dog1") && Active ("LockSprite") && ChildActive ("DogPanel1", 0));
		Assert.False (Active ("Dog0") || Active ("PlayButton"));
		// Four Next presses from Dog1 reach Dog4, the last dog, where the Next button is hidden;
		// four Back presses return to Dog0, which is owned and so shows Play.
		Do ("click DogSelection OnNextPressed\nclick DogSelection OnNextPressed\nclick DogSelection OnNextPressed\nclick DogSelection OnNextPressed");
		Assert.True (Active ("Dog4"));
		Assert.False (Active ("NextDog"));
		Do ("click DogSelection OnBackPressed\nclick DogSelection OnBackPressed\nclick DogSelection OnBackPressed\nclick DogSelection OnBackPressed");
		Assert.True (Active ("Dog0") && Active ("PlayButton"));
		Do ("click DogSelection BackToMainCanvas");
		Assert.True (Active ("MenuCanvas"));
		Assert.False (Active ("DogSelection"));
	}

	[Fact]
	public void BuyingADogTakesItsPriceOrSaysThereIsNotEnoughCash ()
	{
		PrefsManager.SetCoinsValue (1200);
		// With 1200 coins, a 1500 price is refused and nothing changes; a 1000 price is then
		// taken, leaving 200, marking dog two as owned and hiding its lock.
		Do ("click DogSelection RedirectToDogSelection\nclick DogSelection OnNextPressed\nclick DogSelection OnNextPressed\nclick DogSelection UnlockDog 1500");
		Assert.Equal (1200, PrefsManager.GetCoinsValue ());
		Assert.Equal ("You Dont have Enough Cash.", Get<Text> ("Message").text);
		Assert.True (ChildActive ("DogPanel2", 0) && Active ("LockSprite"));
		Do ("click DogSelection UnlockDog 1000");
		Assert.Equal (200, PrefsManager.GetCoinsValue ());
		Assert.Equal ("200", Get<Text> ("Coins").text);
		Assert.Equal (1, PrefsManager.GetDogTwoState ());
		Assert.False (ChildActive ("DogPanel2", 0) || Active ("LockSprite"));
		Assert.True (Active ("PlayButton"));
		Assert.Equal ("congratulation perchase successfully.", Get<Text> ("Message").text);
		// The message panel closes two seconds after the purchase.
		Do ("wait 2");
		Assert.False (Active ("TextPanel"));
	}

	[Fact]
	public void ARewardedVideoPaysFiveHundredCoins ()
	{
		Do ("click DogSelection RedirectToDogSelection\nclick DogSelection ShowRewardAds");
		Assert.Equal (500, PrefsManager.GetCoinsValue ());
		Assert.Equal ("500", Get<Text> ("Coins").text);
		Assert.Equal ("You Get Rewarded $500.", Get<Text> ("Message").text);
		// Each reward adds 500, by either path; a rejected event adds nothing, so the total stays
		// at 1000.
		Do ("click AdsManager PreloadOrShowRewardedInterstitial");
		Assert.Equal (1000, PrefsManager.GetCoinsValue ());
		Program.Named ("AdsManager").SendMessage ("onAppLovinEventReceived", "REWARDREJECTED");
		Assert.Equal (1000, PrefsManager.GetCoinsValue ());
	}

	[Fact]
	public void LevelScreenShowsTheStoredLocksAndPlayLoadsTheChosenLevel ()
	{
		PrefsManager.SetLevelLocking (3);
		Do ("click DogSelection RedirectToDogSelection\nclick DogSelection SelectDogPlay");
		// With the lock at three, levels one to three have their lock child hidden and their
		// button enabled, while level four stays locked; child 1 marks the chosen level, which is
		// one by default.
		Assert.False (ChildActive ("Level3", 0));
		Assert.True (Get<Button> ("Level3").enabled);
		Assert.True (ChildActive ("Level4", 0));
		Assert.False (Get<Button> ("Level4").enabled);
		Assert.True (ChildActive ("Level1", 1));
		Do ("click DogSelection SetLevelValue 3");
		Assert.True (ChildActive ("Level3", 1));
		Assert.False (ChildActive ("Level1", 1));
		Do ("click DogSelection BackFromLevelScreen");
		Assert.False (Active ("LevelSelection"));
		Assert.True (Active ("DogSelection"));
		Do ("click DogSelection SelectDogPlay\nclick LevelSelection SetLevelValue 2\nclick LevelSelection LoadGamePlay\nwait 0.1");
		// Play loads the scene with build index 2 and builds the chosen level's prefab.
		Assert.Equal (2, SceneManager.GetActiveScene ().buildIndex);
		Assert.True (Active ("Level2(Clone)"));
	}

	[Fact]
	public void ShowAdCyclesInterstitialNothingAndUnityAd ()
	{
		// ShowAd runs a cycle of three: an AdMob interstitial, then nothing shown, then a Unity
		// video; the fourth call prints HandleInterstitialLoaded.
		Assert.Contains ("[AdMob] interstitial admob-interstitial shown", Do ("click AdsManager ShowAd"));
		Assert.DoesNotContain ("shown", Do ("click AdsManager ShowAd"));
		Assert.Contains ("[Unity Ads] video shown", Do ("click AdsManager ShowAd"));
		Assert.Contains ("HandleInterstitialLoaded", Do ("click AdsManager ShowAd"));
	}

	[Fact]
	public void AdSequenceFallsBackFromAdMobToUnityToAppLovin ()
	{
		Assert.Contains ("[AdMob] interstitial", Do ("click AdsManager showAdsSequences"));
		Assert.Contains ("[Unity Ads] video shown", Do ("click AdsManager showAdsSequences"));
		// Emptying both ids and requesting again leaves AdMob and Unity with nothing loaded, so
		// the third sequence call falls back to AppLovin.
		AdsManager.instance.androidUnityId = "";
		AdsManager.instance.androidAdmobInterstitial = "";
		Do ("click AdsManager RequestUnityAd\nclick AdsManager RequestInterstitial");
		Assert.Contains ("[AppLovin] interstitial shown", Do ("click AdsManager showAdsSequences"));
	}
}
