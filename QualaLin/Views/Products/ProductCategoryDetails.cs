/*
 * Builds in code the view for one product category: a title label, a two-column grid that repeats
 * an item template over the category's products, a loading spinner and a load-more button. The
 * nested loader classes carry the page and a chain of enclosing objects, so nested templates can
 * reach their ancestors and the page's named elements.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace QualaLin.Views.Products{
	[XamlFilePath("Views\\Products\\ProductCategoryDetails.xaml")]
	public partial class ProductCategoryDetails : ContentPage
	{
		
		private sealed partial class fb
		{
			/// <summary>
			/// Creates a new StackLayout with its own name scope on each call, so each category
			/// gets separate controls.
			/// </summary>
			internal object LoadDataTemplate()
			{
				StackLayout app = new StackLayout();
				NameScope.SetNameScope(app, new NameScope());

				Label nameLabel = new Label
				{
					FontSize = 22d,
					TextColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1d),
					Padding = new Thickness(20d, 5d)
				};
				nameLabel.SetBinding(Label.TextProperty, "Name");
				app.Children.Add(nameLabel);

				Grid productsGrid = new Grid();
				productsGrid.SetBinding(BindableLayout.ItemsSourceProperty, "Products");
				productsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });
				productsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d, GridUnitType.Star) });

				DataTemplate productTemplate = new DataTemplate();
				// Puts the new template, the grid and the stack in front of the inherited chain;
				// an inherited chain of 2 gives an array of 5, with these three at indices 0 to 2.
				object[] templateParents = new object[parentValues.Length + 3];
				Array.Copy(parentValues, 0, templateParents, 3, parentValues.Length);
				templateParents[0] = productTemplate;
				templateParents[1] = productsGrid;
				templateParents[2] = app;
				fc itemTemplateLoader = new fc { parentValues = templateParents, root = root };
				((IDataTemplate)productTemplate).LoadTemplate = new Func<object>(itemTemplateLoader.LoadDataTemplate);
				BindableLayout.SetItemTemplate(productsGrid, productTemplate);
				app.Children.Add(productsGrid);

				ActivityIndicator loadingIndicator = new ActivityIndicator { Color = Color.Red };
				// Both properties read the same flag, so the spinner runs and shows only while it
				// is true.
				loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoadingActivityIndicatorEnabled");
				loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingActivityIndicatorEnabled");
				app.Children.Add(loadingIndicator);

				Button loadMoreButton = new Button { Text = "Показать еще..." };
				loadMoreButton.SetBinding(VisualElement.IsVisibleProperty, "IsLoadMoreBtnEnabled");
				// The command comes from the element named productCategoryDetails rather than the
				// item, while the parameter below passes the category itself.
				loadMoreButton.SetBinding(Button.CommandProperty, new Binding("LoadMore", source: root.FindByName("productCategoryDetails")));
				loadMoreButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
				object buttonStyle;
				// Looks in the page's resources first, then falls back to the application's.
				if (!root.Resources.TryGetValue("buttonStyle", out buttonStyle))
					buttonStyle = Application.Current.Resources["buttonStyle"];
				loadMoreButton.Style = (Style)buttonStyle;
				loadMoreButton.Margin = new Thickness(20d);
				loadMoreButton.Padding = new Thickness(0d);
				app.Children.Add(loadMoreButton);
				return app;
			}
			internal sealed partial class fc
			{
				internal object[] parentValues;
				internal ProductCategoryDetails root;
			}
		}
	}
}
