/*
 * Fetches the store's categories, either the children of a parent id or one category by id. No
 * token is sent.
 */
using QualaLin.Constants;
using QualaLin.Entities;
using CoreBase;
using System.Collections.ObjectModel;

namespace QualaLin.Service
{
	public class CategoriesService : BaseService
	{
		public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<Category>>> GetCategories(string catId = "")
		{
			// catId is appended unescaped as the last path segment.
			var (success, response) = await GetAsync("api/Category/GetAllByParentId/" + AppConstants.STORE_ID + "/" + catId);
			return new OperationResult<ObservableCollection<Category>>(response)
			{
				IsSuccess = success
			};
		}

		public async System.Threading.Tasks.Task<OperationResult<Category>> GetCategory(string catId)
		{
			// Same route shape, but it returns a single Category.
			var (success, response) = await GetAsync("api/Category/Get/" + AppConstants.STORE_ID + "/" + catId);
			return new OperationResult<Category>(response)
			{
				IsSuccess = success
			};
		}
	}
}
