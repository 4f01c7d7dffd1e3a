// Stand-ins for the ad SDKs (StartApp, HeyzapAds, AdColony). No ad is shown: each prints one line
// saying what it was asked.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType
        {
            AUTOMATIC
        }

        public enum BannerPosition
        {
            TOP
        }

        public static void loadAd()
        {
            Console.WriteLine("StartApp: ad loaded");
        }

        public static void addBanner(BannerType type, BannerPosition position)
        {
            Console.WriteLine("StartApp: " + type + " banner added at " + position);
        }

        public static void removeBanner(BannerPosition position)
        {
            Console.WriteLine("StartApp: banner removed at " + position);
        }

        /// <summary>
        /// Answers false: no ad is on screen to take the back press.
        /// </summary>
        public static bool onBackPressed(string gameObjectName)
        {
            Console.WriteLine("StartApp: back pressed on " + gameObjectName + ", no ad to close");
            return false;
        }
    }
}

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int options)
    {
        Console.WriteLine("Heyzap: started for " + publisherId);
    }
}

public static class AdColony
{
    public delegate void VideoFinishedDelegate(bool ad_shown);

    public static VideoFinishedDelegate OnVideoFinished;

    /// <summary>
    /// Plays the rewarded video at once and tells OnVideoFinished that it was shown.
    /// </summary>
    public static void ShowVideoAd(string zoneId)
    {
        Console.WriteLine("AdColony: rewarded video played for zone " + zoneId);
        if (OnVideoFinished != null)
        {
            OnVideoFinished(true);
        }
    }
}
