// Stand-in for the Chartboost ad service: it shows no real ads and calls no network. Each show
// prints a line, is counted, and leaves an ad open until onBackPressed closes it.
using System;

namespace Chartboost
{
    public static class CBBinding
    {
        public static int interstitialsShown;
        public static int moreAppsShown;
        static bool adOpen;

        public static void init() { }

        public static void cacheInterstitial(string location) { }

        public static void cacheMoreApps() { }

        public static void showInterstitial(string location)
        {
            interstitialsShown++;
            adOpen = true;
            Console.WriteLine("Chartboost: interstitial " + (location ?? "default"));
        }

        public static void showMoreApps()
        {
            moreAppsShown++;
            adOpen = true;
            Console.WriteLine("Chartboost: more apps");
        }

        // Closes an open ad and returns true; with none open returns false.
        public static bool onBackPressed()
        {
            bool wasOpen = adOpen;
            adOpen = false;
            return wasOpen;
        }
    }
}
