/*
 * Contract for an ad loader that takes a request and reports either a loaded custom native
 * template ad or a failure through events.
 */
using UnityEngine;
using System;

using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        void LoadAd(AdRequest request);
    }
}
