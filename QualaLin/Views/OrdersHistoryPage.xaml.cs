/*
 * Builds the page and makes an OrdersHistoryViewModel, given the page's Navigation, the target of
 * its XAML bindings.
 */
using QualaLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersHistoryPage : ContentPage
    {
        public OrdersHistoryPage()
        {
            InitializeComponent();

            ViewModel = new OrdersHistoryViewModel(Navigation);
            // Bindings declared in the XAML resolve against this same instance, which the
            // ViewModel property also exposes.
            BindingContext = ViewModel;
        }
        public OrdersHistoryViewModel ViewModel { get; }
    }
}
