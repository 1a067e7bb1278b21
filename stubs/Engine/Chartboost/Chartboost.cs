// Stand-in for the Chartboost SDK, an ad service that can't be had here: what ManagerInput and
// ManagerChartboost call. No ad is ever shown: a rewarded video can be cached, and showing a
// cached one completes it at once with the reward the stand-in is set to.
using System;

namespace ChartboostSDK
{
    public sealed class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static bool cached;

        /// <summary>The reward a completed video gives, set on the ad service's dashboard.</summary>
        public static int StandInReward { get; set; } = 25;

        /// <summary>A rewarded video was watched to the end: where, and the reward.</summary>
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static bool hasRewardedVideo(CBLocation location) => cached;

        public static void cacheRewardedVideo(CBLocation location) => cached = true;

        public static void showRewardedVideo(CBLocation location)
        {
            if (!cached) return;
            cached = false;
            didCompleteRewardedVideo?.Invoke(location, StandInReward);
        }

        internal static void ResetStandIn()
        {
            cached = false;
            didCompleteRewardedVideo = null;
            StandInReward = 25;
        }
    }

    public static class CBExternal
    {
        /// <summary>True when an ad took the back key; no ad is ever on screen here.</summary>
        public static bool onBackPressed() => false;
    }
}
