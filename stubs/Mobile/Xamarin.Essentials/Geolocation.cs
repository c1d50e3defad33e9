// Stand-in for Xamarin.Essentials.Geolocation (with GeolocationRequest, GeolocationAccuracy and
// Location): this machine has no positioning hardware, so its position is the setting
// ESSENTIALS_LOCATION ("latitude,longitude", environment); without it location services are off.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Default,
        Low,
        Medium,
        High,
        Best
    }

    /// <summary>
    /// What a position request asks for.
    /// </summary>
    public class GeolocationRequest
    {
        public GeolocationRequest()
        {
        }

        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    /// <summary>
    /// A position in degrees.
    /// </summary>
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>
    /// The device's position.
    /// </summary>
    public static class Geolocation
    {
        static Location _last;

        /// <summary>
        /// The position found last by GetLocationAsync in this run, or null.
        /// </summary>
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(_last);

        /// <summary>
        /// The current position; throws when location services are off (no ESSENTIALS_LOCATION).
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            var setting = Environment.GetEnvironmentVariable("ESSENTIALS_LOCATION");
            if (string.IsNullOrWhiteSpace(setting))
                throw new InvalidOperationException("Location services are not enabled on this device.");
            var parts = setting.Split(',');
            _last = new Location(double.Parse(parts[0].Trim(), CultureInfo.InvariantCulture), double.Parse(parts[1].Trim(), CultureInfo.InvariantCulture));
            return Task.FromResult(_last);
        }
    }
}
