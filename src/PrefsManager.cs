/*
 * Turns each saved game value into a named getter and setter over one PlayerPrefs int key, so
 * callers never spell the keys themselves. A key never stored reads as the default given here: 0
 * for coins, ads, dogs and the first-time flag.
 */
using UnityEngine;

/// <summary>
/// The game's saved values, on PlayerPrefs. Level 1 is open and the sound is on until something else is
/// stored; dog states are 0 for locked and 1 for bought.
/// </summary>
public static class PrefsManager
{
	/// <summary>
	/// A plain static flag, kept only in memory and never saved.
	/// </summary>
	public static bool isLeveLScreen;

	/// <summary>
	/// CurrentLevel and LevelLocking both start at 1 when never stored.
	/// </summary>
	public static int GetCurrentLevel () { return PlayerPrefs.GetInt ("CurrentLevel", 1); }
	public static void SetCurrentLevel (int value) { PlayerPrefs.SetInt ("CurrentLevel", value); }
	public static int GetCoinsValue () { return PlayerPrefs.GetInt ("Coins"); }
	public static void SetCoinsValue (int value) { PlayerPrefs.SetInt ("Coins", value); }
	public static int GetLevelLocking () { return PlayerPrefs.GetInt ("LevelLocking", 1); }
	public static void SetLevelLocking (int value) { PlayerPrefs.SetInt ("LevelLocking", value); }
	public static int GetSoundsValue () { return PlayerPrefs.GetInt ("Sounds", 1); }
	public static void SetSoundsValue (int value) { PlayerPrefs.SetInt ("Sounds", value); }
	/// <summary>
	/// Ads can only be read here; no setter for it is in this class.
	/// </summary>
	public static int GetAdValue () { return PlayerPrefs.GetInt ("Ads"); }
	public static int GetDogOneState () { return PlayerPrefs.GetInt ("DogOne"); }
	public static void SetDogOneState (int value) { PlayerPrefs.SetInt ("DogOne", value); }
	public static int GetDogTwoState () { return PlayerPrefs.GetInt ("DogTwo"); }
	public static void SetDogTwoState (int value) { PlayerPrefs.SetInt ("DogTwo", value); }
	public static int GetDogThreeState () { return PlayerPrefs.GetInt ("DogThree"); }
	public static void SetDogThreeState (int value) { PlayerPrefs.SetInt ("DogThree", value); }
	public static int GetDogFourState () { return PlayerPrefs.GetInt ("DogFour"); }
	public static void SetDogFourState (int value) { PlayerPrefs.SetInt ("DogFour", value); }
	/// <summary>
	/// SelectedDog, in turn, is written but has no getter here.
	/// </summary>
	public static void SetSelectedDogValue (int value) { PlayerPrefs.SetInt ("SelectedDog", value); }
	public static int GetFirstTimeGame () { return PlayerPrefs.GetInt ("FirstTimeGame"); }
}
