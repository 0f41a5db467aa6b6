// Stand-in for the Google Mobile Ads SDK (an ad service, not rebuilt). There is no ad network
// here, so nothing loads; LoadAd only counts the requests. Show, which the game never calls, stands
// for a viewer who watches a video to the end: it raises OnAdRewarded, then OnAdClosed. Only tests
// call it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;

        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        /// <summary>
        /// How many times an ad was asked for.
        /// </summary>
        public int requestCount { get; private set; }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            requestCount++;
        }
        public void Show()
        {
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
        internal static void Reset()
        {
            instance = null;
        }
    }
}
