/*
 * Pairs a user's promo code list with a bonus total and notifies when either is replaced. Adding
 * to or removing from the existing Promocodes list raises nothing, because List<T> has no change
 * events; assign a new list to refresh bindings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QualaLin.DbEntities
{
    public class BonusesAndPromocodes : INotifyPropertyChanged
    {
        private List<PromoCodeLine> promocodes;
        public List<PromoCodeLine> Promocodes { get => promocodes; set { promocodes = value; OnPropertyChanged(nameof(Promocodes)); } }
        private decimal totalBonusses;
        public decimal TotalBonusses { get => totalBonusses; set { totalBonusses = value; OnPropertyChanged(nameof(TotalBonusses)); } }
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
