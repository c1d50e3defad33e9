/*
 * Builds the food details page and a data template that shows each item's Name in a dark grey
 * label.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views.Products
{
    public partial class FoodDetails : ContentPage
    {
		public FoodDetails()
        {
        }
		protected override bool OnBackButtonPressed()
		{
			// Returning false leaves the press unhandled, so default back navigation still
			// happens.
			return false;
		}

		public FoodDetails(object arg)
		{
            InitializeComponent();
        }

		private static DataTemplate CreateNameTemplate()
		{
			return new DataTemplate(() =>
			{
				var nameLabel = new Label
				{
					FontSize = 16,
					TextColor = Color.FromRgb(37, 37, 37)
				};
				// Reads Name from each item's binding context.
				nameLabel.SetBinding(Label.TextProperty, "Name");

				var layout = new StackLayout();
				layout.Children.Add(nameLabel);
				return layout;
			});
		}
    }
}
