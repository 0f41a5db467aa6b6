/*
 * Declares three gender values: Unknown, Male and Female.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
