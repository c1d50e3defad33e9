/*
 * Lists store points for the user to pick one. Points are fetched on the main thread and appended
 * to StorePoints, which the XAML reaches through BindingContext. Picking one runs
 * SelectStorePoint, which saves it as the app user's current point, announces it through
 * MessagingCenter and closes the page.
 */
using System;
using System.Collections.ObjectModel;

using QualaLin.DbEntities;
using QualaLin.Model;
using QualaLin.ViewModels;
using Enums;
using QualaLin.Service;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StorePointsList : ContentPage
    {
        #region Properties
        public Command SelectStorePoint { get; set; }
        public ShoppingCartViewModel ShoppingCart { get; private set; }
        public ObservableCollection<StorePoint> StorePoints { get; set; } = new ObservableCollection<StorePoint>();
        #endregion

        public StorePointsList()
        {
            // The parameter must be a StorePoint. With no stored user, nothing is saved or sent
            // and the page stays open.
            SelectStorePoint = new Command(async (object storePoint) =>
            {
                var point = (StorePoint)storePoint;
                var user = AppStorage.GetAppUser(Application.Current, false, "");
                if (user == null) return;

                user.StorePointId = point.Id;
                user.StorePointName = point.Address;
                AppStorage.SaveAppUser(Application.Current);

                // Subscribers to this message name from Page senders receive the new point's Id
                // and Address.
                MessagingCenter.Send<Page, Tuple<int, string>>(this, "STORE_POINT_CHANGED", new Tuple<int, string>(point.Id, point.Address));

                await Navigation.PopAsync();
            });


            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    var storeModel = new StoreModel();

                    // Adding to the existing collection lets the bound list show each point as it
                    // is added.
                    foreach (var storePoint in await storeModel.GetStorePointsAsync())
                        StorePoints.Add(storePoint);
                }
                catch (Exception ex)
                {
                    await LogService.Log(LogException.ToLogString(ex), LogLevels.Error, LogSections.AppLog, "");
                }
            });

            InitializeComponent();
            BindingContext = this;
        }
    }
}
