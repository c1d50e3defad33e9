/*
 * Reads a category's products page by page, a single product, and the CategoryVM groups for a
 * parent category id. No token is sent.
 */
using QualaLin.Constants;
using QualaLin.Entities;
using QualaLin.ViewModels;
using CoreBase;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace QualaLin.Service
{
    public class ProductService : BaseService
    {

        public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<SaleItem>>> GetProducts(string catId, int page)
        {
            // The page number is the last path segment.
            OperationResult response = await GetAsync($"api/Category/GetProducts/{AppConstants.STORE_ID}/{catId}/{page}");
            // Unlike the other methods, this builds the result from Value's string form and copies
            // IsSuccess and AnyData; a null Value passes null through `?.`.
            return new OperationResult<ObservableCollection<SaleItem>>(response.Value?.ToString())
            {
                IsSuccess = response.IsSuccess,
                AnyData = response.AnyData,
            };
        }

        public async System.Threading.Tasks.Task<OperationResult<SaleItem>> GetProduct(string prodId)
        {
            // The store id and product id form the path; the flag is copied as usual.
            var (success, response) = await GetAsync("api/Category/GetProduct/" + AppConstants.STORE_ID + "/" + prodId);
            return new OperationResult<SaleItem>(response)
            {
                IsSuccess = success
            };
        }

        public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<CategoryVM>>> GetProductsByParentCategoryId(string catId)
        {
            // Returns CategoryVM groups for the given parent id.
            var (success, response) = await GetAsync("api/Category/GetProductsByParentCategoryId/" + AppConstants.STORE_ID + "/" + catId);

            return new OperationResult<ObservableCollection<CategoryVM>>(response)
            {
                IsSuccess = success
            };
        }
    }
}
