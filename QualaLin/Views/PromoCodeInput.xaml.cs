/*
 * Looks up the typed promo code and, when one is found, broadcasts it under the "PROMO_CODE"
 * message and pops the top popup; when none is found, it shows an error message and clears the
 * entry so the user can try again.
 */
using System;
using QualaLin.Model;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PromoCodeInput
	{
        public Command Apply { get; set; }

        /// <summary>
        /// Set while a lookup is in flight and cleared only on a miss, so after a hit further taps
        /// stay ignored while the popup closes.
        /// </summary>
        private bool _isApplying;

		public PromoCodeInput ()
		{
			// Built before InitializeComponent so the button's binding finds the command already
			// set; a second tap while the lookup is still awaited is ignored.
			Apply = new Command(async () =>
            {
                if (_isApplying) return;
                // An empty entry does nothing and shows no message.
                if (PromoCodeEntry.Text != "")
                {
                    _isApplying = true;
                    BonusesAndPromocodesModel bonusesAndPromocodesModel = new BonusesAndPromocodesModel();
                    DbEntities.PromoCodeLine promoCode = await bonusesAndPromocodesModel.GetAsync(PromoCodeEntry.Text);

                    if (promoCode != null)
                    {
                        // Subscribers receive a tuple of true and the found line, with this page
                        // as the sender.
                        MessagingCenter.Send<Page, Tuple<bool, DbEntities.PromoCodeLine>>(this, "PROMO_CODE", Tuple.Create(true, promoCode));

                        PromoCodeMessage.IsVisible = false;

                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
                    }
                    else
                    {
                        // Clearing the flag lets the user retry with another code.
                        _isApplying = false;
                        PromoCodeMessage.IsVisible = true;
                        PromoCodeEntry.Text = "";
                    }
                }
            });

            // Makes the bindings resolve Apply on this page itself.
            BindingContext = this;
            InitializeComponent ();
		}
	}
}
