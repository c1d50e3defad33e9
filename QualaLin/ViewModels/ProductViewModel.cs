/*
 * Wraps a sale item for display and for the shopping cart, adding a cart count, a chosen
 * characteristic and chosen ingredients. Price and count changes raise change notifications for
 * the derived values that depend on them, so bound views refresh totals and visibility. The cart
 * view model calls IncreaseCount and DecreaseCount and turns items into order lines with
 * ToOrderDetail.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using QualaLin.Entities;
using QualaLin.Helpers;
using QualaLin.DbEntities;
using QualaLin.Constants;
using Enums;
using QualaLin.Views;
using QualaLin.DbEntities.Enums;

namespace QualaLin.ViewModels
{
    public class ProductViewModel : SaleItem, INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Cart quantity, in pieces for by-piece items and otherwise a weight counted in steps of
        /// 0.100; the CountInCart setter keeps it non-negative.
        /// </summary>
        decimal countInCart;
        public event PropertyChangedEventHandler PropertyChanged;

        Aspect imageAspect { get; set; }
        public Aspect ImageAspect
        {
            get => imageAspect;
            set
            {
                imageAspect = value;
                OnPropertyChanged(nameof(ImageAspect));
            }
        }

        public decimal PriceDisplay
        {
            get
            {
                return Price;
            }
            set
            {
                Price = value;
                OnPropertyChanged(nameof(Price));
                OnPropertyChanged(nameof(PriceWithDiscounts));
            }
        }

        /// <summary>
        /// Discount is a percentage: price 200 with discount 10 gives 200 * 90 / 100 = 180.
        /// </summary>
        public decimal PriceWithDiscounts => Price * (100 - Discount)/100;

        public void UpdateSumma()
        {
            OnPropertyChanged(nameof(TotalPriceWithDiscounts));
            OnPropertyChanged(nameof(SummaOfIngredients));
        }
        /// <summary>
        /// The discounted unit price plus the cost of the selected ingredients, all multiplied by
        /// the count: price 100, no discount, ingredients worth 20 and count 3 give (100 + 20) * 3
        /// = 360.
        /// </summary>
        public decimal TotalPriceWithDiscounts => (Price * ((100 - Discount)/100) + SelectedIngredients.Sum(x => x.Price*x.Count)) * CountInCart;
        public decimal SummaOfIngredients => SelectedIngredients.Sum(x => x.Price*x.Count);

        public string CountInCartDisplay => $"{countInCart} {(IsByPiece ? "шт" : "гр")}";
        public decimal CountInCart
        {
            get => countInCart;
            set
            {
                // Negative values are dropped without notice, so DecreaseCount at count 0 leaves
                // the count at 0.
                if (value >= 0)
                {
                    countInCart = value;

                    OnPropertyChanged(nameof(CountInCart));
                    OnPropertyChanged(nameof(ProductInCart));
                    OnPropertyChanged(nameof(ShowAddons));
                    OnPropertyChanged(nameof(TotalPriceWithDiscounts));
                    OnPropertyChanged(nameof(PriceWithDiscounts));
                    OnPropertyChanged(nameof(SummaOfIngredients));
                    OnPropertyChanged(nameof(PriceDisplay));
                    OnPropertyChanged(nameof(IsProductInCart));
                    OnPropertyChanged(nameof(CountInCartDisplay));
                }
            }
        }

        public bool ProductInCart => CountInCart > 0;
        public bool ShowAddons => Ingredients != null && CountInCart > 0 && Ingredients.Count > 0;

        public void IncreaseCount()
        {
            var increaseBy = IsByPiece ? 1 : 0.100M;

            // The step is allowed only if it stays within stock. With stock 5 and a step of 1, the
            // count can reach 5 because the check 4 <= 4 still passes at 4. Restaurants skip the
            // stock check.
            if (CountInCart <= Convert.ToDecimal(StockCount) - increaseBy || AppConstants.StoreType ==  StoreType.Restaurant)
            {
                CountInCart += increaseBy;
            }
        }

        public void DecreaseCount()
        {
            var decreaseBy = IsByPiece ? 1 : 0.100M;

            CountInCart -= decreaseBy;
        }

        /// <summary>
        /// Name followed by the chosen characteristic's name when one is selected; ToOrderDetail
        /// stores this as the item name.
        /// </summary>
        public string DisplayName { get => SelectedCharacteristic != null ? $"{Name} {SelectedCharacteristic.Name}" : Name; }
        public Characteristic SelectedCharacteristic { get; set; } = null;
        public List<Ingredient> SelectedIngredients { get; set; } = new List<Ingredient>();
        public ProductViewModel() { }

        public ImageSource ImageSource { get; set; }

        public bool IsAnyDiscount => Discount > 0;

        /// <summary>
        /// Copies the sale item's fields and resolves the image source once from its URI; the count
        /// starts at 0 and no ingredients are selected.
        /// </summary>
        public ProductViewModel(SaleItem product)
        {
            Id = product.Id;
            CategoryId = product.CategoryId;
            Name = product.Name;
            Description = product.Description;
            Price = product.Price;
            StockCount = product.StockCount;
            IsAvailable = product.IsAvailable;
            IsByPiece = product.IsByPiece;
            Discount = product.Discount;
            Ingredients = product.Ingredients;
            Characteristics = product.Characteristics;
            Specifications = product.Specifications;

            ImageURI = product.ImageURI;
            ImageSource = ImageHelper.GetImageSource(ImageURI);
        }

        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }


        /// <summary>
        /// The order line shares the SelectedIngredients list with this object rather than copying
        /// it.
        /// </summary>
        public OrderDetail ToOrderDetail()
        {
            return new OrderDetail
            {
                ItemId = Id,
                ItemName = DisplayName,
                Count = CountInCart,
                Price = Price,
                Discount = Discount,
                CouponCode = "",
                IsByPiece = IsByPiece,
                StockCount = StockCount,
                Ingredients = SelectedIngredients
            };
        }
        /// <summary>
        /// MemberwiseClone is shallow: the clone shares SelectedIngredients, Ingredients, the other
        /// reference-typed members and the PropertyChanged subscribers with the original.
        /// </summary>
        public object Clone()
        {
            return (ProductViewModel)this.MemberwiseClone();
        }

        /// <summary>
        /// Same as ProductInCart whenever the count is non-negative, which the setter enforces.
        /// </summary>
        public bool IsProductInCart => countInCart != 0;

        public int ColIndex { get; set; }
        public int RowIndex { get; set; }
    }
}
