// Stand-in for the ad plugin's AdvertisementHandler: no ad service is reached and no advert is
// shown; it only keeps and prints whether adverts are on.
using System;

public static class AdvertisementHandler
{
	public static bool AdsEnabled;

	public static void EnableAds()
	{
		AdsEnabled = true;
		Console.WriteLine("[ads] adverts on");
	}

	public static void DisableAds()
	{
		AdsEnabled = false;
		Console.WriteLine("[ads] adverts off");
	}
}
