// Stand-in for Unity Ads (UnityEngine.Advertisements): there is no ad service here, so it only
// says that it started.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) => Console.WriteLine("Unity Ads started for " + gameId);
    }
}
