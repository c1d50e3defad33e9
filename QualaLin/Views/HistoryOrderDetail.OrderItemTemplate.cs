/*
 * Builds the row template for order items: a DataTemplate whose factory creates a new row each
 * time an item is shown, with a bordered image on the left and the name above the discounted price
 * on the right. The price text goes through a converter found in the page's resources, or else in
 * the application's.
 */
using Xamarin.Forms;

namespace QualaLin.Views
{
	public partial class HistoryOrderDetail : ContentPage
	{
		private DataTemplate CreateOrderItemTemplate()
		{
			// Passing the factory method, not a single view, gives each row its own controls.
			return new DataTemplate(CreateOrderItemView);
		}

		private object CreateOrderItemView()
		{
			var itemImage = new Image
			{
				Aspect = Aspect.AspectFill
			};
			itemImage.SetBinding(Image.SourceProperty, new Binding("ImageURI"));

			var imageFrame = new Frame
			{
				CornerRadius = 70f,
				HasShadow = false,
				BorderColor = Color.FromRgb(225, 225, 225),
				HeightRequest = 70d,
				Padding = new Thickness(0d),
				Margin = new Thickness(0d, 0d, 20d, 0d),
				WidthRequest = 70d,
				Content = itemImage
			};

			var nameLabel = new Label
			{
				FontSize = 18d,
				TextColor = Color.Black
			};
			nameLabel.SetBinding(Label.TextProperty, new Binding("ItemName"));

			var priceLabel = new Label
			{
				FontFamily = "Fontello",
				FontSize = 18d,
				TextColor = Color.FromRgb(213, 0, 4)
			};
			// The converter is looked up while each row is built, so the resource must already
			// exist by then.
			priceLabel.SetBinding(Label.TextProperty, new Binding("PriceWithDiscounts", converter: FindPriceConverter()));

			var textStack = new StackLayout
			{
				Spacing = 0d
			};
			textStack.Children.Add(nameLabel);
			textStack.Children.Add(priceLabel);

			var itemLayout = new FlexLayout
			{
				Direction = FlexDirection.Row,
				Padding = new Thickness(20d, 10d)
			};
			itemLayout.Children.Add(imageFrame);
			itemLayout.Children.Add(textStack);
			return itemLayout;
		}

		private IValueConverter FindPriceConverter()
		{
			// A page-level entry takes precedence over the application one; if neither holds
			// "priceConverter", the application lookup throws.
			if (Resources != null && Resources.TryGetValue("priceConverter", out var pageConverter))
			{
				return (IValueConverter)pageConverter;
			}
			return (IValueConverter)Application.Current.Resources["priceConverter"];
		}
	}
}
