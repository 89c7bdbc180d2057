// Stand-in for the Neocortex ad SDK: each call prints one line naming the call and its placement; no ad is shown.
using System;

namespace NeocortexData
{
	public static class Neocortex
	{
		public enum AdPlacement { AdPlacement0 }

		public static void onMainMenuG(AdPlacement placement) => Console.WriteLine("ad: onMainMenuG " + placement);
		public static void onPlayingG(AdPlacement placement) => Console.WriteLine("ad: onPlayingG " + placement);
		public static void onPauseMenuG(AdPlacement placement) => Console.WriteLine("ad: onPauseMenuG " + placement);
		public static void showMoreAppsG() => Console.WriteLine("ad: showMoreAppsG");
	}
}
