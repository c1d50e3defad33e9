/*
 * A Xamarin.Forms page that shows the user's promo codes and bonus total, hides each section
 * according to app settings, and copies a tapped promo code to the clipboard. The constructor
 * builds the copy command, queues the layout and data load on the main thread, then builds the
 * XAML. Loaded data is written into the object bound as the page's context, not swapped for a new
 * one.
 */
using System;
using QualaLin.Model;
using QualaLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BonussesAndPromoCodes : ContentPage
	{
		
		public DbEntities.BonusesAndPromocodes BonussesAndPromocodes { get; set; } = new DbEntities.BonusesAndPromocodes();
		 
		public ShoppingCartViewModel ShoppingCart { get; private set; }
		
		public DbEntities.Settings Settings = AppStorage.Settings(Xamarin.Forms.Application.Current);
		
		public Xamarin.Forms.Command CopyPromocode { get; set; }
		public BonussesAndPromoCodes()
		{
			ShoppingCart = AppStorage.GetShoppingCart(Xamarin.Forms.Application.Current);
			
			CopyPromocode = new Xamarin.Forms.Command( async (promocode) =>
			{
				// Clears every flag first so only the tapped code is marked as copied.
				foreach (var VARIABLE in BonussesAndPromocodes.Promocodes)
				{
					VARIABLE.IsCopied = false;
				}
					
				// The command parameter must be a PromoCodeLine, or this cast throws.
				var promocodeObj = (DbEntities.PromoCodeLine) promocode;
				promocodeObj.IsCopied = true;
				await Xamarin.Essentials.Clipboard.SetTextAsync(promocodeObj.PromoCode.ToString());
			});
			Xamarin.Forms.Device.BeginInvokeOnMainThread( async () =>
			{
				PromocodesBox.IsVisible = Settings.PromoCode;
				BonusesBox.IsVisible = Settings.BonusPolicy != DbEntities.Enums.BonusPolicy.NotActive;
				// Only promo codes are enabled, so the section label is hidden and the title
				// changes.
				if (Settings.PromoCode && Settings.BonusPolicy == DbEntities.Enums.BonusPolicy.NotActive)
				{
					PromocodeBoxLabel.IsVisible = false;
					PageTitle.Text = "Промокоды";
				}

				if (Settings.BonusPolicy != DbEntities.Enums.BonusPolicy.NotActive && !Settings.PromoCode)
				{
					PageTitle.Text = "Бонусы";
				}
				BonusesAndPromocodesModel bonusesAndPromocodesModel = new QualaLin.Model.BonusesAndPromocodesModel();
				var bonusesAndPromoCodes = await bonusesAndPromocodesModel.GetBonusesAndPromocodesAsync();
				// On a null result the empty bound object stays as it is.
				if (bonusesAndPromoCodes != null)
				{
					BonussesAndPromocodes.Promocodes = bonusesAndPromoCodes.Promocodes;
					BonussesAndPromocodes.TotalBonusses = bonusesAndPromoCodes.TotalBonusses;
				}
			});
			InitializeComponent();
			BindingContext = this.BonussesAndPromocodes;
		}
		
		private async void OpenShoppingCartPage_OnTapped(object sender, EventArgs e)
		{
			// With an empty cart the tap does nothing.
			if (ShoppingCart.Cart.Count == 0)
			{
				return;
			}
			await Navigation.PushAsync(new ShoppingCartPage());
		}
	}
}
