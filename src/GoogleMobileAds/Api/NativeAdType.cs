/*
 * Native ad kinds a loader can request; only custom templates.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
