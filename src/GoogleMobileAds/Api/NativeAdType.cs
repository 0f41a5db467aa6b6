namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad type
    /// </summary>
    public enum NativeAdType
    {
        // Custom Native Ad Templates
        CustomTemplate
    }
}
