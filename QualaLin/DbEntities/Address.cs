/*
 * Describes a saved delivery address for a customer. Changes to IsDefault and AddressName are
 * reported through INotifyPropertyChanged, so a bound list updates when the default address is
 * switched or an address is renamed. All other fields change silently.
 */
using System;
using System.ComponentModel;

namespace QualaLin.DbEntities
{
    public class Address : INotifyPropertyChanged
    {
        public int Id { get; set; }
        public string CustomerId { get; set; }
        private bool isDefault;
        public bool IsDefault { get => isDefault; set { isDefault = value; OnPropertyChanged(nameof(IsDefault)); } }
        private string addressName;
        public string AddressName { get => addressName; set { addressName = value; OnPropertyChanged(nameof(AddressName)); } }
        public string District { get; set; }
        public string Street { get; set; }
        public string House { get; set; }
        public byte? BuildingNum { get; set; }
        public byte? Entrance { get; set; }
        public byte? EntranceCode { get; set; }
        public byte? Floor { get; set; }
        public short? Apartment { get; set; }
        /// <summary>
        /// Joins District, Street and House with ", ". A null part becomes empty, so a null
        /// District yields a leading ", " before the street.
        /// </summary>
        public string FullAddress { get => $"{District}, {Street}, {House}"; }
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        public bool IsValid()
        {
            // District and the numeric fields are optional; only these three strings must be
            // non-empty.
            if (String.IsNullOrEmpty(AddressName) || String.IsNullOrEmpty(Street) || String.IsNullOrEmpty(House))
            {
                return false;
            }
            return true;
        }

    }
}
