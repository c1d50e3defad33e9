/*
 * Shows the logo and a spinner in the main colour, then on the main thread resolves the active
 * endpoint, loads store settings and user messages, records a visit, and replaces the app's main
 * page with either the home page or a service-unavailable page.
 */
using System;
using System.Collections.Generic;
using QualaLin.Constants;
using QualaLin.Service;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppLoading : ContentPage
    {
        public AppLoading()
        {
            InitializeComponent();
            LogoImage.Source = ImageSource.FromResource("QualaLin.Resources.Images.logo_full.png");
            ActivityLoadingData.Color = AppConstants.MainColor;

            // The constructor returns before this queued work runs, so the loading page appears
            // first and is swapped out later.
            Device.BeginInvokeOnMainThread(async () =>
            {
                AppConstants.URL = await new PingService().ActiveEndpoint();

                //store settings && message notitifications
                DbEntities.Settings settings = await new Model.StoreModel().GetSettings();

                List<DbEntities.AppUserMessage> messages = await new Model.AppUserModel(Application.Current).GetMessages();

                // Messages are copied in only when settings exist and the list is non-empty;
                // otherwise settings.Messages is left as loaded.
                if (settings != null && messages != null && messages.Count > 0)
                {
                    settings.Messages = new List<DbEntities.AppUserMessage>();
                    settings.Messages.AddRange(messages);
                }

                //applicaion stats
                await new Model.StatsModel().Visit();


                // Home opens only with both a non-empty endpoint and settings; the visit result
                // does not affect this choice.
                if (!string.IsNullOrEmpty(AppConstants.URL) && settings != null)
                {
                   
                    Application.Current.MainPage = new MainPage("HOME");

                }
                else
                {
                    Application.Current.MainPage = new ServiceUnavailable();
                }
            });
        }
    }
}
