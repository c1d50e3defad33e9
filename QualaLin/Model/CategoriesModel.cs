/*
 * Loads category lists and single categories from CategoriesService and caches each successful
 * result in the application properties. Lists are keyed by the constant plus the parent id, so the
 * empty default id has its own entry; single categories use a separate prefix plus the id. Failed
 * calls are returned without being cached, so the next call tries again.
 */
using QualaLin.DbEntities;
using QualaLin.Entities;
using QualaLin.Helpers;
using QualaLin.Service;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QualaLin.Model
{
    public class CategoriesModel
    {
        const string KEY = "CATEGORIES";

        public CategoriesService _service;
        
        public CategoriesModel()
        {
            _service = new CategoriesService();
        }

        public async Task<ObservableCollection<Category>> GetAsync(string catId = "")
        {
            // E.g. catId "12" uses key CATEGORIES12, while GetCategoryAsync for id 12 uses
            // CATEGORIES_12, so lists and single categories are kept apart.
            if (!Application.Current.Properties.ContainsKey(KEY + catId))
            {
                CallCounter.Called("GET_CATEGORIES");

                // A failed call returns whatever result holds without caching it.
                var (success, result) = await _service.GetCategories(catId);

                var cats = result;

                if (success)
                    Application.Current.Properties[KEY + catId] = cats;
                return cats;
            }
            else
                return Application.Current.Properties[KEY + catId] as ObservableCollection<Category>;
        }

        /// <summary>
        /// Same caching pattern as GetAsync, applied to one category by id.
        /// </summary>
        public async Task<Category> GetCategoryAsync(string id)
        {
            if (!Application.Current.Properties.ContainsKey("CATEGORIES_" + id))
            {
                CallCounter.Called("GET_CATEGORY");

                var (success, result) = await _service.GetCategory(id);

                var cat = result;

                if (success)
                    Application.Current.Properties["CATEGORIES_" + id] = cat;
                return cat;
            }
            else
                return Application.Current.Properties["CATEGORIES_" + id] as Category;
        }
    }
}
