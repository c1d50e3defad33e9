/*
 * A product ingredient with a price and a chosen count. Only Count raises PropertyChanged, so
 * bound views follow count changes but not edits to Name or Price made after binding.
 */
using System.ComponentModel;

namespace QualaLin.DbEntities
{
    public class Ingredient : INotifyPropertyChanged
    {
        public int Id { get; set; }
        public string ProductId { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        private int count;
        public int Count { get => count; set { count = value; OnPropertyChanged(nameof(Count)); } }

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
