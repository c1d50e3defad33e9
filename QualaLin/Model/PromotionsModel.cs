/*
 * Fetches all promotions, or one promotion by code, from PromotionsService on every call, calling
 * CallCounter.Called with its key first.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Service;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace QualaLin.Model
{
    public class PromotionsModel
    {
        const string KEY = "PROMOTIONS";

        private PromotionsService _service;

        public PromotionsModel()
        {
            _service = new PromotionsService();
        }

        public async Task<ObservableCollection<Promotion>> GetAllAsync()
        {
            CallCounter.Called(KEY);
            // The success flag is ignored, so a failed call still returns whatever result holds.
            var (success, result) = await _service.GetAll();
            return result;
        }

        public async Task<Promotion> GetAsync(string code)
        {
            CallCounter.Called(KEY);
            var result = (await _service.Get(code));
            return result.Value;
        }
    }
}
