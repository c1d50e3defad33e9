/*
 * Exposes a bindable collection of sub-category view models and a FilterByCategory command. Only
 * replacing SubCats raises PropertyChanged; FilterByCategory raises nothing on assignment, so a
 * binding sees it only if it is set before the binding reads it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace QualaLin.ViewModels
{
    public class ProductCategoryDetailsVM : INotifyPropertyChanged
    {
        private ObservableCollection<CategoryVM> subCats;

        public Command FilterByCategory { get; set; }

        public ObservableCollection<CategoryVM> SubCats
        {
            get => subCats;
            set
            {
                subCats = value;

                OnPropertyChanged(nameof(SubCats));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
