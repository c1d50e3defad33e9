/*
 * Holds the checkout page's named elements and fills them from loaded markup.
 * __InitComponentRuntime first loads the markup into this page. It then looks up each field by its
 * element name; the lookups depend on that load having run first. The field types must match the
 * element types the markup declares, because each lookup casts to its generic argument.
 */
using Xamarin.Forms;

namespace QualaLin.Views
{
    /// <summary>
    /// The named elements of the checkout page that CheckoutOrder.cs builds in code, and the
    /// runtime-XAML path its InitializeComponent takes when a XAML provider supplies the markup.
    /// </summary>
    public partial class CheckoutOrder
    {
        #region Named elements

        /// <summary>
        /// Typed as the page class itself, so the markup's element named checkoutOrder is expected
        /// to be a CheckoutOrder.
        /// </summary>
        private CheckoutOrder checkoutOrder;
        private Label DeliveryAddress;
        private Label StorePointName;
        private Label DeliveryBtn;
        private Label PaymentMethodBtn;
        private StackLayout BonusesBox;
        private Label DetuctingBonussesBtn;
        private Frame CheckboxDeliveryBtn;
        private Label CheckboxDeliveryBtnText;
        private Label CheckboxDelivery;
        private Button CheckboxPickUpBtn;
        private Label CheckboxPickUp;
        private StackLayout DiscountLabelBlock;
        private Label DiscountLabel;
        private Label DiscountLabelValue;
        private StackLayout DeliveryPriceBlock;
        private Button BtnCompleteOrder;

        #endregion

        #region Runtime XAML

        /// <summary>
        /// Loads the markup the provider supplies and takes the named elements from it.
        /// </summary>
        private void __InitComponentRuntime()
        {
            // Must come first: the name lookups below search the name scope that this load builds
            // from the markup's element names. Run before it, they would find nothing.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(CheckoutOrder));
            // Each string must equal an element name in the markup. Each generic argument must
            // match that element's type, since the found object is cast to it.
            checkoutOrder = this.FindByName<CheckoutOrder>("checkoutOrder");
            DeliveryAddress = this.FindByName<Label>("DeliveryAddress");
            StorePointName = this.FindByName<Label>("StorePointName");
            DeliveryBtn = this.FindByName<Label>("DeliveryBtn");
            PaymentMethodBtn = this.FindByName<Label>("PaymentMethodBtn");
            BonusesBox = this.FindByName<StackLayout>("BonusesBox");
            DetuctingBonussesBtn = this.FindByName<Label>("DetuctingBonussesBtn");
            CheckboxDeliveryBtn = this.FindByName<Frame>("CheckboxDeliveryBtn");
            CheckboxDeliveryBtnText = this.FindByName<Label>("CheckboxDeliveryBtnText");
            CheckboxDelivery = this.FindByName<Label>("CheckboxDelivery");
            CheckboxPickUpBtn = this.FindByName<Button>("CheckboxPickUpBtn");
            CheckboxPickUp = this.FindByName<Label>("CheckboxPickUp");
            DiscountLabelBlock = this.FindByName<StackLayout>("DiscountLabelBlock");
            DiscountLabel = this.FindByName<Label>("DiscountLabel");
            DiscountLabelValue = this.FindByName<Label>("DiscountLabelValue");
            DeliveryPriceBlock = this.FindByName<StackLayout>("DeliveryPriceBlock");
            BtnCompleteOrder = this.FindByName<Button>("BtnCompleteOrder");
        }

        #endregion
    }
}
