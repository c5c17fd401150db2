// Stand-in for the Heyzap ad SDK: there is no ad network here. An interstitial is available once
// the SDK has started, a video once it has been fetched; showing one prints a line.
using System;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;
    internal static bool started;

    public static void start(string publisherId, int options)
    {
        started = true;
        Console.WriteLine("Heyzap started for " + publisherId);
    }
}

public static class HZInterstitialAd
{
    public static bool isAvailable(string tag) => HeyzapAds.started;
    public static void show(string tag) => Console.WriteLine("ad: Heyzap interstitial " + tag);
}

public static class HZVideoAd
{
    static bool fetched;

    public static void fetch(string tag) => fetched = true;
    public static bool isAvailable(string tag) => fetched;
    public static void show(string tag) => Console.WriteLine("ad: Heyzap video " + tag);
}
