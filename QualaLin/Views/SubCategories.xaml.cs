/*
 * Shows a category's child categories on a page that binds to itself, so its markup can reach the
 * category, the list and the open command. Tapping an entry runs the command, which either opens
 * that category's products or loads its children and pushes another page. Pages can nest through
 * the navigation stack as deep as the category tree goes.
 */
using QualaLin.Entities;
using QualaLin.Model;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubCategories : ContentPage
    {
        public Category CurrentCategory { get; set; }
        public ObservableCollection<Category> SubCategoryLines { get; set; } = new ObservableCollection<Category>();
        public Command OpenCategory { get; set; }
        public SubCategories(Category category, ObservableCollection<Category> subCategoryLines)
        {
            CurrentCategory = category;
            SubCategoryLines = subCategoryLines;
            // The command parameter is cast straight to Category, so the binding must pass the
            // tapped Category itself.
            OpenCategory = new Command(async selectedCategory =>
            {
                Category selCat = (Category)selectedCategory;
                if (selCat.ContainsProducts)
                    await Navigation.PushAsync(new CategoryDetails(selCat));
                else
                {
                    // Children are fetched by the selected category's Id on every tap; nothing is
                    // cached between taps.
                    ObservableCollection<Category> subCats = await new CategoriesModel().GetAsync(selCat.Id);
                    bool hasSubCats = false;
                    // The flag turns true at the first child holding products, and the loop stops
                    // there.
                    foreach (Category c in subCats)
                    {
                        if (c.ContainsProducts)
                        {
                            hasSubCats = true;
                            break;
                        }
                    }
                    // A new list page opens when no loaded subcategory holds products (also when
                    // the list is empty); otherwise the subcategories' products, as on the home page.
                    if (!hasSubCats)
                        await Navigation.PushAsync(new SubCategories(selCat, subCats));
                    else
                        await Navigation.PushAsync(new Products.ProductCategoryDetails(selCat, subCats));
                }
            });
            InitializeComponent();
            // These properties raise no change notifications, so all are assigned before the
            // binding context is set and are read once at that point.
            BindingContext = this;
        }
    }
}
