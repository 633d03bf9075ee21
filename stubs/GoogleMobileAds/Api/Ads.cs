// Stand-in for the mobile ad service's plug-in (GoogleMobileAds.Api). No ad network can be had
// here: an ad fills as soon as it is loaded, and showing one writes a line naming its unit (the
// ad on screen) and raises what the player would trigger. Only the members the project calls.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
    public class Reward : EventArgs { }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Console.WriteLine($"banner ad {adUnitId} at the {position}");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Destroy() => loaded = false;

        /// <summary>The player follows the ad out to the app it offers.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine($"interstitial ad {adUnitId} on screen");
            OnAdLeavingApplication?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        internal static void Reset() => Instance = new RewardBasedVideoAd();

        string adUnitId;
        bool loaded;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = true;
        }

        public bool IsLoaded() => loaded;

        /// <summary>The player watches the video to its end.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine($"rewarded video {adUnitId} on screen");
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
