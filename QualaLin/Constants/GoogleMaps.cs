/*
 * Google Maps API key as a compile-time constant.
 */
namespace QualaLin.Constants
{
    public static class GoogleMaps
    {
        public const string ApiKey = "YOUR_GOOGLE_MAPS_API_KEY";
    }
}
