/*
 * Sends usage statistics to StatsService. Visit records a visit; AppUserDeviceInfo registers the
 * device together with a messaging token. Both fill in the device name, OS description, store id,
 * app version and current user's id from Xamarin.Essentials DeviceInfo and AppStorage, and the
 * user id is null when no user is stored.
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
    public class StatsModel
    {
        public async Task<OperationResult> Visit()
        {
            var visit = new Traffic();
            var currentUser = AppStorage.GetAppUser(Application.Current);

            // Produces text such as "[Phone] by <manufacturer> name: <device name>".
            visit.DeviceName = $"[{DeviceInfo.Idiom}] by {DeviceInfo.Manufacturer} name: " +
                $"{DeviceInfo.Name}";
            visit.Os = $"{DeviceInfo.Platform} {DeviceInfo.VersionString} ({DeviceInfo.DeviceType})";
            // UTC shifted by a fixed three hours with no daylight handling; e.g. 09:00 UTC is
            // stored as 12:00.
            visit.VisitDate = System.DateTime.UtcNow.AddHours(3);
            visit.StoreId = AppConstants.STORE_ID;
            visit.AppUserId = currentUser?.Id;
            visit.AppVersion = AppConstants.Version;

            var statsService = new StatsService();
            return await statsService.Visit(visit);
        }

        public async Task<OperationResult> AppUserDeviceInfo(string token)
        {
            var userDevice = new AppUserDeviceInfo();
            var currentUser = AppStorage.GetAppUser(Application.Current);

            // The device id comes from preferences under DEVICE_ID; if it was never stored, it is
            // an empty string.
            userDevice.DeviceId = Xamarin.Essentials.Preferences.Get("DEVICE_ID", string.Empty);
            userDevice.DeviceName = $"[{DeviceInfo.Idiom}] by {DeviceInfo.Manufacturer} name: " +
                $"{DeviceInfo.Name}";
            userDevice.OS = $"{DeviceInfo.Platform} {DeviceInfo.VersionString} ({DeviceInfo.DeviceType})";
            // Same fixed three-hour shift from UTC as in Visit.
            userDevice.LastVisitDate = System.DateTime.UtcNow.AddHours(3);
            userDevice.StoreId = AppConstants.STORE_ID;
            userDevice.AppUserId = currentUser?.Id;
            userDevice.AppVersion = AppConstants.Version;
            userDevice.FCMToken = token;

            var statsService = new StatsService();
            return await statsService.AppUserDeviceInfo(userDevice);
        }
    }
}
