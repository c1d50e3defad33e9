/*
 * A promo code entry for display, with a type, a value, an order sum and a copied flag that
 * notifies bound views.
 */
using System.ComponentModel;

namespace QualaLin.DbEntities
{
    public class PromoCodeLine : INotifyPropertyChanged
    {
        public string PromoCode { get; set; }
        public byte Type { get; set; }
        private bool isCopied;
        public decimal Value { get; set; }
        public decimal Summa { get; set; }
        /// <summary>
        /// Type 0 shows an amount followed by the currency letter from PriceFormatConverter,
        /// HTML-decoded. Any other type shows a percent; for example, Value 10 gives "-10%".
        /// </summary>
        public string ValueDisplay => Type == 0 ? System.Net.WebUtility.HtmlDecode($"{Value} {PriceFormatConverter.GetCountryMoneyLetter()}") : $"-{Value}%";
        public string ProductId { get; set; }
        public bool IsCopied { get => isCopied; set { isCopied = value; OnPropertyChanged(nameof(IsCopied)); } }

        public event PropertyChangedEventHandler PropertyChanged;


        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}
