/*
 * Shows a payment web page without a navigation bar and watches each navigation the web view
 * starts; a URL containing the app's payment-complete or payment-fail address opens the matching
 * result page modally, with the fail page getting an order id taken from the URL.
 */
using QualaLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;


namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentPage : ContentPage
    {



        public PaymentPage(string uri)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            PaymentURI.Source = uri;
            // Subscribing after setting Source still catches later redirects from the payment
            // page.
            PaymentURI.Navigating += PaymentURI_Navigating;
            this.BindingContext = this;
        }

        private async void PaymentURI_Navigating(object sender, WebNavigatingEventArgs e)
        {
           // Matches the address anywhere in the lowercased URL, so a query string containing it
           // also matches.
           if( e.Url.ToLower().IndexOf((Constants.AppConstants.URL + "payment/complete").ToLower()) != -1)
            {
                await Navigation.PushModalAsync(new OrderCompleted());

            }
            else if(e.Url.ToLower().IndexOf((Constants.AppConstants.URL + "payment/fail").ToLower()) != -1)
            {
                // Stays -1 when parsing fails, so the failure page still opens.
                int _orderId = -1;
                try
                {
                    var segments = new Uri(e.Url).Segments;
                    // For ".../payment/fail/42" the last segment "42" gives 42; a trailing slash
                    // makes it "42/", which throws and leaves -1.
                    _orderId = Int32.Parse(segments[segments.Length - 1 ]);
                }
                catch (Exception ex)
                {
                    ex.Message.ToString();
                }
                await Navigation.PushModalAsync(new QualaLin.Views.Checkout.PaymentFailed(_orderId));
                
            }
        }
    }
}
