// Stand-in for AdMob's Unity plug-in (GoogleMobileAds.Api), an ad service that can't be had here: a
// load with an ad unit id succeeds and one without fails; showing and hiding print one line.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize (string appId) { }
	}

	public enum Gender { Unknown, Male, Female }

	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class AdSize
	{
		public readonly int width, height;
		public AdSize (int width, int height) { this.width = width; this.height = height; }
		public static readonly AdSize MediumRectangle = new AdSize (300, 250);
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			/// <summary>
			/// The builder ignores every setting, and the request it builds carries none.
			/// </summary>
			public Builder AddTestDevice (string deviceId) { return this; }
			public Builder AddKeyword (string keyword) { return this; }
			public Builder SetGender (Gender gender) { return this; }
			public Builder SetBirthday (DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment (bool tag) { return this; }
			public Builder AddExtra (string key, string value) { return this; }
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

	public class RewardBasedVideoAd { }

	/// <summary>What banners and interstitials share: the ad unit, loading and the events.</summary>
	public abstract class Ad
	{
		protected readonly string unit;
		protected bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		protected Ad (string adUnitId) { unit = adUnitId; }

		public void LoadAd (AdRequest request)
		{
			// Loading finishes at once, raising OnAdLoaded or OnAdFailedToLoad inside LoadAd
			// itself, unlike the real plug-in, which loads over the network and raises them later.
			loaded = !string.IsNullOrEmpty (unit);
			if (loaded) OnAdLoaded?.Invoke (this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
		}

		protected void Opened () { OnAdOpening?.Invoke (this, EventArgs.Empty); }
		protected void Closed () { OnAdClosed?.Invoke (this, EventArgs.Empty); }
		public void Destroy () { loaded = false; }
	}

	public class BannerView : Ad
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base (adUnitId) { }
		public void Show () { Console.WriteLine ("[AdMob] banner " + unit + " shown"); }
		public void Hide () { Console.WriteLine ("[AdMob] banner " + unit + " hidden"); }
	}

	/// <summary>Once shown, it is closed and no longer loaded.</summary>
	public class InterstitialAd : Ad
	{
		public InterstitialAd (string adUnitId) : base (adUnitId) { }
		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			if (!loaded) return;
			Console.WriteLine ("[AdMob] interstitial " + unit + " shown");
			Opened ();
			loaded = false;
			Closed ();
		}
	}
}
