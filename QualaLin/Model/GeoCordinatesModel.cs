/*
 * Checks whether the device's location lies in the delivery area of the user's store point. The
 * last known location is tried first, then a fresh medium-accuracy reading with a 30-second
 * timeout. With no location the answer is false and the server is not asked.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using QualaLin.Service;
using CoreBase;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QualaLin.Model
{
    public class GeoCordinatesModel
    {
        public async Task<bool> IsAppUserInDeliveryArea()
        {
            var location = await Geolocation.GetLastKnownLocationAsync();
            if (location == null)
            {
                var request = new GeolocationRequest(GeolocationAccuracy.Medium,
                    TimeSpan.FromSeconds(30));
                // Exceptions from Xamarin.Essentials, such as a denied location permission, pass
                // on to the caller.
                location = await Geolocation.GetLocationAsync(request);
            }

            if (location == null)
                return false;

            var appUser = AppStorage.GetAppUser(Application.Current);
            var service = new GeoCordinatesService();
            // appUser must be present here.
            return (await service.IsAppUserInDeliveryArea(AppConstants.STORE_ID,
                appUser.StorePointId,
                location.Latitude, location.Longitude)).Value;
        }
    }
}
