/*
 * Holds the static current level, which starts at 1, and a coin counter that is reset to zero when
 * this component starts. Progression events are logged to the console and sent to GameAnalytics.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class Constants : MonoBehaviour {
	public static int currLevel = 1;
	public static int coinsEarned;
	// Use this for initialization
	void Start () {

		coinsEarned = 0;
		
	}

	public static void LogProgressionEvent(GAProgressionStatus status, string world, string point, string phase, int prize)
	{
		Debug.Log ("Prog:: " + status.ToString () + ":" + phase);
		GameAnalytics.NewProgressionEvent (status, world, point, phase, prize);

	}
}
