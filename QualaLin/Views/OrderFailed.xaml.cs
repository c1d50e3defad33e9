/*
 * Failed-order page whose XAML binds to the page itself, so its BackToMainPage command can swap
 * the app's root page for a MainPage opened on "HOME".
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderFailed : ContentPage
    {
        public Command BackToMainPage { get; set; }

        public OrderFailed()
        {
            BackToMainPage = new Command(async () =>
            {
                // Assigning the root page replaces the whole navigation stack instead of popping
                // back to an earlier page.
                Application.Current.MainPage = new MainPage("HOME");
            });

            InitializeComponent();

            BindingContext = this;
        }
    }
}
