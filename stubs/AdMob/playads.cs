// Stand-in for the Android AdMob plugin class that AdmobInterstitial makes through
// AndroidJavaObject: there is no ad network here. An interstitial is loaded once requested;
// displaying it prints a line.
using System;

namespace com.example.googleplayplugin
{
    public class playads
    {
        bool loaded;

        public void playintads(string unitId) => loaded = true;
        public bool isInterstitialLoaded() => loaded;
        public void displayInterstitial() => Console.WriteLine("ad: AdMob interstitial");
    }
}
