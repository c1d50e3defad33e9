/*
 * A popup lets the user pick, with a slider, how many bonus points to take off the shopping cart.
 * The constructor loads the cart, fetches the bonus balance in the background and sets up the
 * Apply command. The slider handler writes the chosen amount into the entry and into the cart's
 * BonusDiscount. Apply then marks the cart as bonus-discounted, saves it, sends a message, updates
 * the caller's label and closes the popup.
 */
using QualaLin.DbEntities;
using QualaLin.DbEntities.Enums;
using QualaLin.Model;
using QualaLin.ViewModels;
using Rg.Plugins.Popup.Services;
using System;
using System.Net;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views.Checkout
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeductingBonuses : Rg.Plugins.Popup.Pages.PopupPage
    {
        public ShoppingCartViewModel ShoppingCart { get; set; }

        public Command Apply { get; set; }

        public Label DeductingBonusesBtn { get; }


        public int UserBonuses { get; set; }

        public Settings Settings = AppStorage.Settings(Application.Current);

        public DeductingBonuses(Label DeductingBonusesBtn)
        {
            ShoppingCart = AppStorage.GetShoppingCart(Application.Current);

            // The balance arrives later on the main thread, and until then UserBonuses is 0, so
            // moving the slider yields 0.
            Device.BeginInvokeOnMainThread(async () => { 
                var bonuses = await new BonusesAndPromocodesModel().GetBonuses();
                UserBonuses = bonuses;
                DeductingBonusesMessage2.Text = string.Format("Максимум можно списать {0}% от суммы заказа", Settings.BonusDeductionLimit);
            });


            Apply = new Command(async () =>
            {
                // The entry is filled in the constructor, so this check passes unless the user
                // clears it.
                if (DeductingBonusesEntry.Text != "")
                {
                    ShoppingCart.UserDiscountType = UserDiscountTypes.Bonus;
                    AppStorage.SaveShoppingCart(Application.Current, ShoppingCart);

                    MessagingCenter.Send((Page)this, "BONUS_DISCOUNT");
                    // The label shows the saved BonusDiscount, not the entry text.
                    DeductingBonusesBtn.Text = WebUtility.HtmlDecode(ShoppingCart.BonusDiscount.ToString() + " " + PriceFormatConverter.GetCountryMoneyLetter() +"     &#xe80C;");
                    
                    await PopupNavigation.Instance.PopAsync();
                }
            });

            InitializeComponent();

            DeductingBonusesEntry.Text = WebUtility.HtmlDecode("0 " + PriceFormatConverter.GetCountryMoneyLetter());

            BindingContext = this;

            this.DeductingBonusesBtn = DeductingBonusesBtn;
        }


        void Slider_ValueChanged(object sender, ValueChangedEventArgs e)
        {        
            // Бонусный процент
            if (Settings == null) return;      

            // For example, a Summa of 1000 with a limit of 30 gives 300, a balance of 200 lowers
            // that to 200, and a slider value of 0.5 then gives 100.
            int percent = (int)Math.Round(ShoppingCart.Summa * Settings.BonusDeductionLimit / 100);
            if (percent > UserBonuses)
                percent = UserBonuses;

            DeductingBonusesEntry.Text = WebUtility.HtmlDecode(String.Format("{0} {1}", (int)Math.Round((percent) * e.NewValue), PriceFormatConverter.GetCountryMoneyLetter()));
            ShoppingCart.BonusDiscount = (int)Math.Round((percent) * e.NewValue);
        }
    }
}
