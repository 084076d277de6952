/*
 * Defines the gender values Unknown, Male and Female, numbered 0 to 2.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    };
}
