/*
 * A promotion with an image, text, creation and expiry dates, and an ordering index. Its products
 * are held as an observable list of product view models, so views bound to the list update when
 * items change.
 */
using QualaLin.ViewModels;
using System;
using System.Collections.ObjectModel;

namespace QualaLin.DbEntities
{
    public class Promotion
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ImageName { get; set; }
        public string ImageURI { get; set; }
        public string Text { get; set; }
        public DateTime DateOfCreation { get; set; }
        public DateTime DateOfExpiration { get; set; }
        public ObservableCollection<ProductViewModel> ProductList { get; set; }
        public byte OrderIndex { get; set; }

    }
}
