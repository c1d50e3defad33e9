/*
 * Holds the signed-in user's profile, access token and chosen store point. FullAddress,
 * StorePointId and StorePointName raise change notifications so bound views refresh. IsNull tells
 * whether the record carries both an Id and an access token.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QualaLin.DbEntities
{
    public class AppUser : INotifyPropertyChanged
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Lastname { get; set; }
        public string Fullname { get => $"{Name} {Lastname}"; }
        public string Phonenumber { get; set; }
        public string Email { get; set; }
        public int AddressId { get; set; }
        /// <summary>
        /// Starts as an empty string, and the setter ignores null. FullAddress therefore never
        /// returns null, and assigning null keeps the previous address.
        /// </summary>
        private string fullAddress = String.Empty;
        public string FullAddress
        {
            get => fullAddress; 
            set
            {
                if (value != null)
                {
                    fullAddress = value;
                    OnPropChanged(nameof(FullAddress));
                }
            }
        }
        private int storePointJd;
        public int StorePointId { get => storePointJd; set { storePointJd = value; OnPropChanged(nameof(StorePointId)); } }
        private string storePointName;
        public string StorePointName { get => storePointName; set { storePointName = value; OnPropChanged(nameof(StorePointName)); } }
        public DateTime RegDate { get; set; }
        public string AccessToken { get; set; }
        public string ExtraData { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropChanged([CallerMemberName] string propName = null)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        public bool IsNull
        {
            // True when either Id or AccessToken is null or empty; for example, an Id with no
            // token still counts as null.
            get => String.IsNullOrEmpty(Id) || String.IsNullOrEmpty(AccessToken);
        }
    }
}
