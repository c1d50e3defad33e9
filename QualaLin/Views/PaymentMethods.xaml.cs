/*
 * Shows a popup where the user picks a payment method for the shopping cart. A bound command
 * records the picked PaymentType and restyles the rows: the chosen row gets the active glyph, the
 * active color and full opacity, and the others are dimmed. The online-card row is hidden and left
 * untouched when online payments are not allowed. When the popup closes, the choice is written to
 * the stored shopping cart and shown on the caller's label.
 */
using System;
using System.Net;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentMethods : PopupPage
    {
        public Command SetPayment { get; set; }
        public Enums.PaymentType SelectedPaymentType { get; set; }
        public Label PaymentMethodBtn { get; }
        /// <summary>
        /// HTML numeric entities; each is decoded with WebUtility.HtmlDecode into the single glyph
        /// character shown in a checkbox label.
        /// </summary>
        string active = "&#xe809;";
        string deActive = "&#xe80A;";

        public PaymentMethods(Label PaymentMethodBtn, bool allowOnlinePayments)
        {
            // Created before BindingContext is set because the property raises no change
            // notification, so bindings read it only once, when the context is applied.
            SetPayment = new Command(async (input) =>
            {
                // Convert.ToInt32 accepts a command parameter given as a string, so a parameter of
                // "0" selects enum value 0. A value that matches no branch below is still stored
                // but leaves the rows unchanged.
                SelectedPaymentType = (Enums.PaymentType)Convert.ToInt32(input);
                // Value 0 is compared by number and marks the cash row active.
                if ((int)SelectedPaymentType == 0)
                {

                    CheckBoxLabelByCard.Text = WebUtility.HtmlDecode(deActive);
                    CheckBoxLabelByCard.TextColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
                    LabelByCard.Opacity = 0.5;

                    if (allowOnlinePayments)
                    {
                        CheckBoxLabelByCardOnline.Text = WebUtility.HtmlDecode(deActive);
                        CheckBoxLabelByCardOnline.TextColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
                        LabelByCardOnline.Opacity = 0.5;
                    }

                    CheckBoxLabelByCash.Text = WebUtility.HtmlDecode(active);
                    CheckBoxLabelByCash.TextColor = (Color)Application.Current.Resources["AppActiveColor"];
                    LabelByCash.Opacity = 1;
                }
                else if (SelectedPaymentType == Enums.PaymentType.CreditCard)
                {
                    CheckBoxLabelByCash.Text = WebUtility.HtmlDecode(deActive);
                    CheckBoxLabelByCash.TextColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
                    LabelByCash.Opacity = 0.5;

                    if (allowOnlinePayments)
                    {
                        CheckBoxLabelByCardOnline.Text = WebUtility.HtmlDecode(deActive);
                        CheckBoxLabelByCardOnline.TextColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
                        LabelByCardOnline.Opacity = 0.5;
                    }

                    CheckBoxLabelByCard.Text = WebUtility.HtmlDecode(active);
                    CheckBoxLabelByCard.TextColor = (Color)Application.Current.Resources["AppActiveColor"];
                    LabelByCard.Opacity = 1;
                }
                else if (SelectedPaymentType == Enums.PaymentType.OnlinePayment)
                {
                    CheckBoxLabelByCash.Text = WebUtility.HtmlDecode(deActive);
                    CheckBoxLabelByCash.TextColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
                    LabelByCash.Opacity = 0.5;

                    CheckBoxLabelByCard.Text = WebUtility.HtmlDecode(deActive);
                    CheckBoxLabelByCard.TextColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
                    LabelByCard.Opacity = 0.5;

                    if (allowOnlinePayments)
                    {
                        CheckBoxLabelByCardOnline.Text = WebUtility.HtmlDecode(active);
                        CheckBoxLabelByCardOnline.TextColor = (Color)Application.Current.Resources["AppActiveColor"];
                        LabelByCardOnline.Opacity = 1;
                    }
                }
            });

            InitializeComponent();
            BindingContext = this;

            this.PaymentMethodBtn = PaymentMethodBtn;

            // Only the visibility is set here; the command branches also check allowOnlinePayments
            // before styling this row.
            CheckBoxLabelByCardOnline.IsVisible = allowOnlinePayments;
            LabelByCardOnline.IsVisible = allowOnlinePayments;
        }

        protected override void OnDisappearing()
        {
            // If the command never ran, SelectedPaymentType keeps its default of 0, so the cart
            // receives 0 and the label shows the cash text.
            AppStorage.GetShoppingCart(Application.Current).PaymentType = SelectedPaymentType;

            // Zero gives the cash text and CreditCard gives the courier-card text. Any other value
            // falls through to the online-card text.
            PaymentMethodBtn.Text = (int)SelectedPaymentType == 0 ? WebUtility.HtmlDecode("Наличными     &#xe80C;")
                : WebUtility.HtmlDecode(SelectedPaymentType == Enums.PaymentType.CreditCard ? "Курьеру по карте     &#xe80C;" : "По карте онлайн     &#xe80C;");

            base.OnDisappearing();
        }
    }
}
