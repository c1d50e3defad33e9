/*
 * Wraps a Category's Name, ContainsProducts, ImageURI and Id together with a bindable collection
 * of product view models and the paging state used to load them in batches.
 * IsLoadingActivityIndicatorEnabled, IsLoadMoreBtnEnabled and Products raise PropertyChanged on
 * every assignment, even when the value is unchanged, while the paging counters are plain
 * properties that raise nothing.
 */
using QualaLin.Entities;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace QualaLin.ViewModels
{
    public class CategoryVM : Category, INotifyPropertyChanged
    {
        private ObservableCollection<ProductViewModel> products;
        private bool isLoadingActivityIndicatorEnabled;
        /// <summary>
        /// Starts true, so the load-more control is enabled until a caller turns it off.
        /// </summary>
        private bool isLoadMoreBtnEnabled = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsLoadingActivityIndicatorEnabled
        {
            get => isLoadingActivityIndicatorEnabled;
            set
            {
                isLoadingActivityIndicatorEnabled = value;

                OnPropertyChanged("IsLoadingActivityIndicatorEnabled");
            }
        }

        public bool IsLoadMoreBtnEnabled
        {
            get => isLoadMoreBtnEnabled;
            set
            {
                isLoadMoreBtnEnabled = value;

                OnPropertyChanged(nameof(IsLoadMoreBtnEnabled));
            }
        }

        /// <summary>
        /// PagesCount, CurrentPage, RowIndex and ItemCount raise no change notification, so
        /// bindings to them do not refresh after they change.
        /// </summary>
        public int PagesCount { get; set; }

        public int CurrentPage { get; set; }

        public int RowIndex { get; set; }

        public int ItemCount { get; set; }

        public ObservableCollection<ProductViewModel> Products
        {
            get => products;
            set
            {
                products = value;
                OnPropertyChanged("Products");
            }
        }

        public CategoryVM()
        {

        }

        /// <summary>
        /// Stores the passed collection reference itself, so later additions to that collection
        /// show up through Products.
        /// </summary>
        public CategoryVM(Category category, ObservableCollection<ProductViewModel> products)
        {
            Name = category.Name;
            ContainsProducts = category.ContainsProducts;
            ImageURI = category.ImageURI;
            Id = category.Id;
            Products = products;
        }

        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
