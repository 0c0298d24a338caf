// Stand-in for AppLovin's Unity plug-in, an ad service that can't be had here. Ads are ready once
// loaded on an initialised SDK, until shown; events go as strings through SendMessage to
// onAppLovinEventReceived on the GameObject named in SetUnityAdListener.
using System;
using UnityEngine;

public static class AppLovin
{
	static bool initialised, interstitial, rewarded;
	static string listener;

	public static void SetSdkKey (string key) { }
	public static void InitializeSdk () { initialised = true; }
	public static void SetTestAdsEnabled (string enabled) { }
	public static void SetUnityAdListener (string gameObjectName) { listener = gameObjectName; }
	public static void PreloadInterstitial () { interstitial = initialised; }
	public static void LoadRewardedInterstitial () { rewarded = initialised; }
	public static bool HasPreloadedInterstitial () { return interstitial; }
	public static bool IsIncentInterstitialReady () { return rewarded; }
	public static void ShowAd (int x, int y) { Console.WriteLine ("[AppLovin] banner shown"); }

	public static void ShowInterstitial ()
	{
		if (!interstitial) return;
		interstitial = false;
		Console.WriteLine ("[AppLovin] interstitial shown");
		Send ("HIDDENINTER");
	}

	public static void ShowRewardedInterstitial ()
	{
		if (!rewarded) return;
		rewarded = false;
		Console.WriteLine ("[AppLovin] rewarded video shown");
		Send ("REWARDAPPROVED");
	}

	static void Send (string ev) { GameObject.Find (listener)?.SendMessage ("onAppLovinEventReceived", ev); }
}
