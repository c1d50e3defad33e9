/*
 * Shows a page with the sales phone number and logo, and binds a command that dials that number
 * through the device's phone launcher.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QualaLin.Helpers;
using QualaLin.Constants;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceUnavailable : ContentPage
    {
        public Command CallPhonenumber
        {
            get;
            set;
        }

        public ServiceUnavailable()
        {
            // The dialed number is the parsed form of the sales number; if parsing gives null or
            // empty, nothing is launched.
            CallPhonenumber = new Command(async () => {
                var cleaned = PhoneParser.Parse(AppConstants.SalesPhonenumber);
                if (!string.IsNullOrEmpty(cleaned))
                {
                    await Launcher.OpenAsync("tel:" + cleaned);
                }
            });
            InitializeComponent();

            // Bindings in the page markup resolve against this page, so they need CallPhonenumber
            // to be set beforehand; its setter raises no change notification.
            BindingContext = this;
            // The label shows the unparsed constant, not the cleaned number that gets dialed.
            PhonenumberLabel.Text = AppConstants.SalesPhonenumber;
            LogoImage.Source = ImageSource.FromResource("QualaLin.Resources.Images.logo_full.png");
        }
    }
}
