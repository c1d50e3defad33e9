/*
 * Xamarin.Forms page that creates its view model with the page's navigation, loads its XAML, then
 * makes that view model its binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QualaLin.ViewModels;

namespace QualaLin.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionsPage : ContentPage {
        PromotionsPageViewModel ViewModel { get; set; }

        public PromotionsPage() {
            ViewModel = new PromotionsPageViewModel(Navigation);
            InitializeComponent();

            // Set after InitializeComponent, so the loaded XAML's bindings resolve against this
            // view model.
            BindingContext = ViewModel;
        }
    }
}
