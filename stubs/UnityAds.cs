// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: ready once
// initialised with a game id; a shown video prints one line and is reported finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static string game;

		public static void Initialize (string gameId, bool testMode) { game = gameId; }
		public static bool IsReady () { return !string.IsNullOrEmpty (game); }
		public static bool IsReady (string placementId) { return IsReady (); }
		public static void Show () { Show ("video"); }
		public static void Show (string placementId) { Show (placementId, null); }

		public static void Show (string placementId, ShowOptions options)
		{
			if (!IsReady ()) return;
			Console.WriteLine ("[Unity Ads] " + placementId + " shown to the end");
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
