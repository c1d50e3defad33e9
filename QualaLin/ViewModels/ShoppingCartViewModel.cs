/*
 * Holds the shopping cart and computes its totals. Commands add or remove one unit of a product or
 * of an ingredient. The cart total Summa applies either a bonus discount or a promo code, never
 * both, before clamping at zero. Changes to cart contents and discounts raise notifications for
 * the totals and persist the cart through AppStorage. Other parts of the app listen through
 * MessagingCenter for the empty-cart and changed-ingredients messages.
 */
using System;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using QualaLin.Service;
using QualaLin.Helpers;
using QualaLin.Entities;
using QualaLin.DbEntities;
using CoreBase;
using System.ComponentModel;
using QualaLin.Model;
using QualaLin.DbEntities.Enums;

namespace QualaLin.ViewModels
{
    public class ShoppingCartViewModel : INotifyPropertyChanged
    {
        public decimal summa = 0;
        ObservableCollection<ProductViewModel> cart = new ObservableCollection<ProductViewModel>();
        public ObservableCollection<ProductViewModel> Cart 
        {
            get => cart;
            set
            {
                cart = value;
                OnPropertyChanged(nameof(Cart));
            }
        }
        /// <summary>
        /// Reads the backing field; Add and Delete raise its notification after each change.
        /// </summary>
        public bool CartHasItems => cart.Count > 0;

        public ProductViewModel GetById(string id)
        {
            try 
            { 
                return Cart.FirstOrDefault(z => z.Id == id); 
            }
            catch (Exception)
            {
                var prod  =  Cart.FirstOrDefault(z => z.Id == id);
                Cart.Remove(prod);

                return null;
            }
        }
        public DateTime? DeliveryDate { get; set; }


        public bool RedirectToHomePageIfCartIsEmpty { get; set; } = false;

        public string Comments { get; set; }
        public Enums.PaymentType PaymentType { get; set; }


        DeliveryTypes  deliveryType;
        public DeliveryTypes DeliveryType
        {
            get => deliveryType;
            set
            {
                deliveryType = value;
                OnPropertyChanged(nameof(DeliveryTypes));
                OnPropertyChanged(nameof(SummaWithDelivery));
            }
        }

        decimal deliveryPrice;
        public decimal DeliveryPrice
        {
            get => deliveryPrice;
            set
            {
                deliveryPrice = value;
                OnPropertyChanged(nameof(DeliveryPrice));
                OnPropertyChanged(nameof(SummaWithDelivery));
            }
        }

        string promoCode;

        /// <summary>
        /// Clears the code and its discount; each setter already saves the cart, and the final save
        /// stores it once more after the total notifications.
        /// </summary>
        public void RemovePromoCode()
        {
            PromoCode = "";
            PromoCodeDiscount = 0;
            OnPropertyChanged(nameof(Summa));
            OnPropertyChanged(nameof(SummaWithDelivery));
            AppStorage.SaveShoppingCart(Application.Current);
        }

        public string PromoCode
        {
            get => promoCode;
            set
            {
                promoCode = value;
                OnPropertyChanged(nameof(PromoCode));
                AppStorage.SaveShoppingCart(Application.Current);
            }
        }

        /// <summary>
        /// 0 means PromoCodeDiscount is a fixed money amount; any other value means it is a
        /// percentage, which is how Summa and PromocodeValueDisplay read it.
        /// </summary>
        public byte PromocodeType { get; set; }
        decimal promoCodeDiscount;
        public decimal PromoCodeDiscount
        {
            get => promoCodeDiscount;
            set
            {
                promoCodeDiscount = value;
                OnPropertyChanged(nameof(Summa));
                OnPropertyChanged(nameof(SummaWithDelivery));
                OnPropertyChanged(nameof(PromocodeValueDisplay));
                OnPropertyChanged(nameof(PromoCodeDiscount));
                AppStorage.SaveShoppingCart(Application.Current);
            }
        }
        /// <summary>
        /// Fixed amounts show the number followed by the country currency letter, HTML-decoded;
        /// percentages show as -N%.
        /// </summary>
        public string PromocodeValueDisplay => PromocodeType == 0 ? WebUtility.HtmlDecode($"{PromoCodeDiscount} {PriceFormatConverter.GetCountryMoneyLetter()}") : $"-{PromoCodeDiscount}%";

        int bonusiscount;
        public int BonusDiscount
        {
            get => bonusiscount;
            set
            {
                bonusiscount = value;
                OnPropertyChanged(nameof(BonusDiscount));
                OnPropertyChanged(nameof(Summa));
                OnPropertyChanged(nameof(SummaWithDelivery));
                AppStorage.SaveShoppingCart(Application.Current);
            }
        }

        UserDiscountTypes userDiscountType;
        public UserDiscountTypes UserDiscountType
        {
            get => userDiscountType;

            // Bonus and promo code exclude each other: choosing Bonus clears the code and its
            // discount, any other type zeroes the bonus, and those setters save the cart.
            set
            {
                userDiscountType = value;

                OnPropertyChanged(nameof(Summa));
                OnPropertyChanged(nameof(SummaWithDelivery));

                if (value == UserDiscountTypes.Bonus)
                {
                    PromoCode = "";
                    PromoCodeDiscount = 0;
                }
                else
                {
                    BonusDiscount = 0;
                }
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
         

        /// <summary>
        /// Worked example with a cart of 1000: a bonus of 1200 gives -200, returned as 0; promo
        /// type 0 with 150 gives 850; any other promo type with 10 gives 1000 * 90 / 100 = 900.
        /// </summary>
        public decimal Summa
        {
            get 
            {
                var summa = Cart.Sum(x => x.TotalPriceWithDiscounts);

                if (UserDiscountType == UserDiscountTypes.Bonus)
                {
                    summa -= BonusDiscount;
                }
                else
                {
                    if (PromocodeType == 0)
                    {
                        summa -= PromoCodeDiscount;
                    }
                    else
                    {
                        summa = (summa * (100 - PromoCodeDiscount))/100;
                    }
                }

                if (summa < 0)
                    return 0;
                else
                return summa;
            }

        }

        /// <summary>
        /// The delivery price is added only for the Delivery type, after Summa's clamp, so a fully
        /// discounted cart still costs the delivery price.
        /// </summary>
        public decimal SummaWithDelivery => Summa + (DeliveryType == DeliveryTypes.Delivery ? DeliveryPrice : 0);
        public Command RemoveIngredient { get; set; }
        public Command AddIngredient { get; set; }
        public Command Add { get; set; }
        public Command Delete { get; set; }

        public ShoppingCartViewModel()
        {
            Init();
        }

        /// <summary>
        /// Rebuilds a cart from an existing order: each detail becomes a product with its count and
        /// price, without ingredients or a characteristic.
        /// </summary>
        public ShoppingCartViewModel(OrderViewModel orderVM)
        {
            Init();

            this.PaymentType = orderVM.PaymentTypeId;
            foreach (var x in orderVM.Details)
            {
                Cart.Add(new ProductViewModel
                {
                    Id = x.ItemId,
                    Name = x.ItemName,
                    Price = x.Price,
                    StockCount = x.StockCount,
                    IsByPiece = x.IsByPiece,
                    Discount = x.Discount,
                    CountInCart = x.Count,
                    ImageURI = x.ImageURI
                });
            }
        }

        /// <summary>
        /// Replaces the cart with an empty one and creates the four commands; both constructors
        /// call it first, so the commands exist before any data is added.
        /// </summary>
        void Init()
        {
            Cart = new ObservableCollection<ProductViewModel>();
            Add = new Command((product) =>
            {
                ProductViewModel productVM = (ProductViewModel)product;
                // A product not yet in the cart is counted up and added as the same instance, so
                // the cart and the caller's list share it.
                if (!Cart.Any(x => x.Id == productVM.Id)) 
                {
                    productVM.IncreaseCount();
                    Cart.Add(productVM);
                }
                else
                {
                        // For a product already in the cart, the cart's instance is incremented
                        // and its count is copied back to the passed instance, which may be a
                        // different object showing the same product.
                        var exist = Cart.FirstOrDefault(x => x.Id == productVM.Id);
                    exist.IncreaseCount(); 
                    productVM.CountInCart = exist.CountInCart;//для обновления countincart в listcards

                }
                 OnPropertyChanged(nameof(Summa));
                OnPropertyChanged(nameof(SummaWithDelivery));
                OnPropertyChanged(nameof(CartHasItems));
                AppStorage.SaveShoppingCart(Application.Current);
            });
            Delete = new Command((product) =>
            {
                ProductViewModel productVM = (ProductViewModel)product;
                var exist = Cart.FirstOrDefault(x => x.Id == productVM.Id);

                // Acts only when the product is in the cart and the passed instance shows a
                // positive count.
                if (exist != null && productVM.CountInCart > 0)
                {
                    exist.DecreaseCount();
                    productVM.CountInCart = exist.CountInCart;//для обновления countincart в listcards

                    // A product is removed once its count reaches exactly 0; if that leaves the
                    // cart empty and RedirectToHomePageIfCartIsEmpty is set, CART_IS_EMPTY is
                    // sent.
                    if (exist.CountInCart == 0)
                    {
                       Cart.Remove(exist);
                        if(Cart.Count == 0 && RedirectToHomePageIfCartIsEmpty)
                        {
                            //перейти на главную страницу
                            MessagingCenter.Send<ShoppingCartViewModel>(this, "CART_IS_EMPTY");
                        }
                    }

                    OnPropertyChanged(nameof(Summa));
                    OnPropertyChanged(nameof(SummaWithDelivery));
                    OnPropertyChanged(nameof(CartHasItems));
                    AppStorage.SaveShoppingCart(Application.Current);

                }
            });

            AddIngredient = new Command((ingredient) =>
            {

                Ingredient _ingredient = ingredient as Ingredient;
                if (_ingredient != null)
                {
                    // Finds the cart product by the ingredient's ProductId with First, so the
                    // product must already be in the cart.
                    var product = Cart.First(x => x.Id  == _ingredient.ProductId);
                    // A repeat add of the same ingredient id raises the stored copy's Count; a
                    // first add raises the passed ingredient's own Count and stores that object
                    // itself.
                    if (product.SelectedIngredients.Any(x => x.Id == _ingredient.Id)) {
                        product.SelectedIngredients.FirstOrDefault(x => x.Id == _ingredient.Id).Count++;
                    }
                    else {
                        _ingredient.Count++;
                        product.SelectedIngredients.Add(_ingredient);
                    }

                    // Listeners receive the product's live SelectedIngredients list, not a copy.
                    MessagingCenter.Send<ShoppingCartViewModel, List<Ingredient>>(this, "CHANGED_INGREDIENTS", product.SelectedIngredients);
                }
            });

            RemoveIngredient = new Command((ingredient) =>
            {

                Ingredient _ingredient = ingredient as Ingredient;
                if (_ingredient != null)
                {
                    var product = Cart.First(x => x.Id == _ingredient.ProductId);
                    if (product.SelectedIngredients.Any(x => x.Id == _ingredient.Id))
                    {
                        var foundIngredient = product.SelectedIngredients.FirstOrDefault(x => x.Id == _ingredient.Id);
                        // Count is decremented first, and the ingredient leaves the list when it
                        // reaches 0; ids not in the list are ignored, but the message is still
                        // sent.
                        if (--foundIngredient.Count == 0)
                            product.SelectedIngredients.Remove(foundIngredient);
                    }

                    MessagingCenter.Send<ShoppingCartViewModel, List<Ingredient>>(this, "CHANGED_INGREDIENTS", product.SelectedIngredients);
                }
            });
        }
    }
}
