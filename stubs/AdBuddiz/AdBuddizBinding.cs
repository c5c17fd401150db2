// Stand-in for the AdBuddiz ad SDK: there is no ad network here. Ads are available once cached;
// showing one prints a line.
using System;

public static class AdBuddizBinding
{
    static bool cached;

    public static void SetAndroidPublisherKey(string key) => Console.WriteLine("AdBuddiz key set");
    public static void CacheAds() => cached = true;

    public static void ShowAd()
    {
        if (cached)
            Console.WriteLine("ad: AdBuddiz");
    }
}
