/*
 * Shows a page of store points. Once the page is built, the points are fetched from StoreModel on
 * the main thread and stored in StorePoints, and the device location is then requested once per
 * fetched point. Errors from either step are logged rather than thrown.
 */
using System;
using System.Collections.ObjectModel;

using QualaLin.DbEntities;
using Enums;
using QualaLin.Model;
using QualaLin.Service;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherPoints : ContentPage
    {
        #region Properties
        /// <summary>
        /// Assigned only after the asynchronous fetch completes, so it is null until then.
        /// </summary>
        public ObservableCollection<StorePoint> StorePoints { get; set; }
        #endregion

        public OtherPoints()
        {
            Title = "Другие филиалы";

            InitializeComponent();

            // Queued to run after the constructor returns, so the page can appear while the points
            // load.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    var storeModel = new StoreModel();
                    StorePoints = await storeModel.GetStorePointsAsync();

                    foreach (var storePoint in StorePoints)
                        GetAppUserLocation();
                }
                catch (Exception ex)
                {
                    await LogService.Log(LogException.ToLogString(ex), LogLevels.Error, LogSections.AppLog, "");
                }
            });
        }

        private async void GetAppUserLocation()
        {
            try
            {
                // The cached fix is tried first because it answers quickly; a medium-accuracy
                // reading, waited on for up to 30 seconds, is requested only when none is cached.
                var location = await Geolocation.GetLastKnownLocationAsync();
                if (location == null)
                    location = await Geolocation.GetLocationAsync(new GeolocationRequest() { DesiredAccuracy = GeolocationAccuracy.Medium, Timeout = TimeSpan.FromSeconds(30) });
            }
            catch (Exception ex)
            {
                await LogService.Log(LogException.ToLogString(ex), LogLevels.Error, LogSections.AppLog, "");
            }
        }
    }
}
