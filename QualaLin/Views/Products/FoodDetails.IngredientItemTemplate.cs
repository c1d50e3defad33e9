/*
 * Builds the view for one ingredient row, with its name and converted price on the left and a
 * rounded counter on the right. Taps on the counter's minus and plus labels run the page's cart
 * commands, passing the ingredient itself. Named elements and resources are found by walking
 * parentValues, and resources fall back to the application's dictionary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views.Products
{
 public partial class FoodDetails
 {
  private sealed partial class IngredientItemTemplate
  {
   internal object LoadDataTemplate()
   {
    // Item bindings resolve against the ingredient, so the cart commands need the page itself as
    // an explicit binding source (the page's names are not registered yet when the items are made).
    var foodDetails = FindByName("foodDetails") ?? root;

    var nameLabel = new Label { FontSize = 16, TextColor = Color.FromHex("#252525") };
    nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

    var priceLabel = new Label { FontFamily = "Fontello", FontSize = 16 };
    // The price text depends on the converter registered under priceConverter in parentValues or
    // the application resources.
    priceLabel.SetBinding(Label.TextProperty, new Binding("Price", converter: (IValueConverter)FindResource("priceConverter")));
    priceLabel.TextColor = (Color)FindResource("AppActiveColor");

    var infoStack = new StackLayout
    {
     Children =
     {
      nameLabel,
      priceLabel
     }
    };
    // A relative basis of 0.5 gives the info column half the row width, and the counter column
    // takes the other half.
    FlexLayout.SetBasis(infoStack, new FlexBasis(0.5f, true));

    var removeTap = new TapGestureRecognizer();
    removeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShoppingCart.RemoveIngredient", source: foodDetails));
    // The dot path binds to the row's binding context itself, so the command receives the
    // ingredient object.
    removeTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
    var removeLabel = new Label { Text = "–", FontSize = 20, TextColor = Color.White, Padding = new Thickness(15, 5) };
    removeLabel.GestureRecognizers.Add(removeTap);

    var countLabel = new Label { FontSize = 16, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.White, Padding = new Thickness(0, 5) };
    countLabel.SetBinding(Label.TextProperty, new Binding("Count"));

    var addTap = new TapGestureRecognizer();
    addTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShoppingCart.AddIngredient", source: foodDetails));
    addTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
    var addLabel = new Label { Text = "+", FontSize = 20, TextColor = Color.White, Padding = new Thickness(15, 5) };
    addLabel.GestureRecognizers.Add(addTap);

    var counterLayout = new FlexLayout
    {
     JustifyContent = FlexJustify.SpaceBetween,
     BackgroundColor = (Color)FindResource("AppActiveColor"),
     Children =
     {
      removeLabel,
      countLabel,
      addLabel
     }
    };

    // Zero padding lets the colored counter fill the frame, and the large corner radius rounds its
    // ends.
    var counterFrame = new Frame
    {
     CornerRadius = 50f,
     Padding = new Thickness(0),
     Margin = new Thickness(7, 0, 7, 7),
     Content = counterLayout
    };

    var counterStack = new StackLayout
    {
     Children =
     {
      counterFrame
     }
    };
    FlexLayout.SetBasis(counterStack, new FlexBasis(0.5f, true));

    return new StackLayout
    {
     Children =
     {
      new FlexLayout
      {
       Children =
       {
        infoStack,
        counterStack
       }
      },
      new BoxView { HeightRequest = 1, BackgroundColor = Color.FromHex("#EEEEEE"), Margin = new Thickness(0, 10) }
     }
    };
   }

   private object FindByName(string name)
   {
    // The first name scope that resolves the name wins, so earlier entries in parentValues shadow
    // later ones.
    foreach (var value in parentValues)
    {
     if (value is BindableObject bindable)
     {
      var scope = NameScope.GetNameScope(bindable);
      var found = scope?.FindByName(name);
      if (found != null)
       return found;
     }
    }
    return null;
   }

   private object FindResource(string key)
   {
    foreach (var value in parentValues)
    {
     // Elements without a resource dictionary are skipped, and the first dictionary holding the
     // key wins.
     if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var resource))
      return resource;
    }
    // Application resources are checked only after every parent misses.
    if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appResource))
     return appResource;
    // A missing key yields null rather than throwing.
    return null;
   }
  }
 }
}
