/*
 * Builds a compiled XAML page that creates its own view model and sets it as the page's binding
 * context.
 */
using QualaLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Notifications : ContentPage
	{
        // ViewModel
        NotificationsPageViewModel ViewModel { get; set; }

        public Notifications()
		{
            // ViewModel
            ViewModel = new NotificationsPageViewModel();

            // Loads the XAML-defined controls; BindingContext is set afterward, which then applies
            // the view model to their bindings.
            InitializeComponent();

			// Data Context
			BindingContext = ViewModel;
		}
	}
}
