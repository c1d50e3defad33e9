/*
 * Shows the given address in the page's web view and exposes a GoBack command, bound through the
 * page itself, that pops this page off navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Docs : ContentPage
    {
        public Command GoBack { get; set; }
        public Docs(string uri)
        {
            GoBack = new Command(async () =>
            {
                await Navigation.PopAsync();
            });
            BindingContext = this;
            InitializeComponent();
            
            // The webview field is only assigned by InitializeComponent, so setting its source
            // must come after that call.
            webview.Source = uri;
        }
    }
}
