// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK), whose server can't be had here: a small working
// replacement that keeps each progression event in Events and prints it.
using System;
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

	public static class GameAnalytics
	{
		public static readonly List<string> Events = new List<string> ();
		public static bool Initialized;

		public static void Initialize () { Initialized = true; }

		public static void NewProgressionEvent (GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
		{
			string e = progressionStatus + ":" + progression01 + ":" + progression02 + ":" + progression03 + " score " + score;
			Events.Add (e);
			Console.WriteLine ("[GameAnalytics] " + e);
		}
	}
}
