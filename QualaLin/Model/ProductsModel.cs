/*
 * Fetches products for a category one page at a time, single products by id, and category
 * groupings by parent id from ProductService, with no caching.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Service;
using QualaLin.ViewModels;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace QualaLin.Model
{
    public class ProductsModel
    {
        private ProductService _service;

        public ProductsModel()
        {
            _service = new ProductService();
        }
        
        /// <summary>
        /// The second tuple item is parsed from the result's AnyData text; int.Parse throws if that
        /// text is null or not a number.
        /// </summary>
        public async Task<(ObservableCollection<Entities.SaleItem>, int)> GetAsync(string catId, int page = 0)
        {
            var result = await _service.GetProducts(catId, page);

            return (result.Value, int.Parse(result.AnyData));
        }

        public async Task<Entities.SaleItem> GetProductAsync(string id)
            => (await _service.GetProduct(id)).Value;

        public async Task<ObservableCollection<CategoryVM>> GetProductsByParentCategoryId(string parentCatId)
            => (await _service.GetProductsByParentCategoryId(parentCatId)).Value;
    }
}
