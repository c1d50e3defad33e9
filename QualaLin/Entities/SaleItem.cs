/*
 * A catalog item with price, discount, stock, availability, specifications, characteristics and
 * ingredients. Only Price and Ingredients raise PropertyChanged, so a bound view refreshes when
 * the price is set or the ingredient list is replaced.
 */
using QualaLin.DbEntities;
using QualaLin.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
namespace QualaLin.Entities
{
    public class SaleItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Price starts at zero until it is set.
        /// </summary>
        decimal price = 0;
        List<Ingredient> ingredients;
        public string Id { get; set; }
        public string CategoryId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public decimal Price { get => price; set { price = value; OnPropertyChanged(nameof(Price)); } }
        public decimal Discount { get; set; }
        public double StockCount { get; set; }
        public bool IsAvailable { get; set; }
        public string ImageURI { get; set; }
        public bool IsByPiece { get; set; }

        public ObservableCollection<SpecificationCategory> Specifications { get; set; }
        public ObservableCollection<Characteristic> Characteristics { get; set; }
        /// <summary>
        /// Changing items inside the existing list raises nothing; assign a new list to notify
        /// bound views.
        /// </summary>
        public List<Ingredient> Ingredients { get => ingredients; set { ingredients = value; OnPropertyChanged(nameof(Ingredients)); } }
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
