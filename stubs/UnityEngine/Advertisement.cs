// A plain stand-in for the ad service, not the service itself: it fetches no ad. Once initialized it
// is ready, and each ad shown is counted and said in a line.
using System;

namespace UnityEngine.Advertisements;

public static class Advertisement
{
	public static string gameId;
	public static int shown;

	public static void Initialize(string id, bool testMode)
	{
		gameId = id;
	}

	public static bool isReady()
	{
		return gameId != null;
	}

	public static void Show()
	{
		shown++;
		Console.WriteLine("Ad shown (" + shown + ")");
	}
}
