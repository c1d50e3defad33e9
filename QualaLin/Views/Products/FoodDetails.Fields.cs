using Xamarin.Forms;

namespace QualaLin.Views.Products
{
    /// <summary>
    /// The named elements of the food page that FoodDetails.Layout builds in code, and the item
    /// templates' links back to the page.
    /// </summary>
    public partial class FoodDetails
    {
        #region Named elements

        private FoodDetails foodDetails;
        private Label BtnShoppingCart;
        private Label LabelPrice;
        private Label LabelPriceWithDiscounts;
        private FlexLayout StackCharacteristics;
        private StackLayout LabelDescription;
        private BoxView LabelDescriptionLine;
        private StackLayout AddonsWrapper;
        private BoxView AddonsLine;
        private Label LabelSpecifications;
        private StackLayout ProductSpecificationCategories;
        private BoxView LabelSpecificationsLine;

        #endregion

        #region Item templates

        private sealed partial class IngredientItemTemplate
        {
            /// <summary>
            /// The template and the elements around it, innermost first, ending with the page.
            /// </summary>
            internal object[] parentValues;
            internal FoodDetails root;
        }

        /// <summary>
        /// One specification group of the product: its name.
        /// </summary>
        private sealed class SpecificationItemTemplate
        {
            internal object[] parentValues;
            internal FoodDetails root;

            internal object LoadDataTemplate() => CreateNameTemplate().CreateContent();
        }

        #endregion
    }
}
