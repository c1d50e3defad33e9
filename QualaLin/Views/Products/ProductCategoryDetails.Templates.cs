using Xamarin.Forms;

namespace QualaLin.Views.Products
{
    /// <summary>
    /// The item templates that ProductCategoryDetails.Layout names: a button per subcategory, and a
    /// block per subcategory (ProductCategoryDetails.cs) whose product cards come from
    /// ProductCategoryDetails.ProductTemplate.
    /// </summary>
    public partial class ProductCategoryDetails
    {
        #region Item templates

        /// <summary>
        /// The subcategory's button; its binding context is the subcategory, which Button_Clicked reads.
        /// </summary>
        private object LoadCategoryButtonTemplate()
        {
            var button = new Button
            {
                CornerRadius = 10,
                Padding = new Thickness(10, 3),
                FontSize = 14,
                FontAttributes = FontAttributes.None,
                HeightRequest = 25,
                TextColor = Color.FromHex("#222222"),
                BackgroundColor = Color.FromHex("#F2F3F5"),
                BorderColor = Color.Transparent,
                Margin = new Thickness(5, 0)
            };
            button.Clicked += Button_Clicked;
            button.SetBinding(Button.TextProperty, "Name");
            return button;
        }

        /// <summary>
        /// The subcategory's block: its name, its products and the load-more button.
        /// </summary>
        private object LoadCategoryTemplate()
        {
            var loader = new fb
            {
                root = this,
                parentValues = new object[] { CategoriesList, CategoriesScroll, StackContent, this }
            };
            return loader.LoadDataTemplate();
        }

        private sealed partial class fb
        {
            /// <summary>
            /// The elements around the block, innermost first, ending with the page.
            /// </summary>
            internal object[] parentValues;
            internal ProductCategoryDetails root;

            internal sealed partial class fc
            {
                /// <summary>
                /// One product card of the block.
                /// </summary>
                internal object LoadDataTemplate()
                {
                    return root.CreateProductCard();
                }
            }
        }

        #endregion
    }
}
