/*
 * Reads bonus and promo code data through a service built once per model with the current user's
 * token, or with null when no user is stored. Only the bonus count is cached, in the application
 * properties under KEY; the combined data and single promo codes are fetched on every call.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Service;
using CoreBase;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QualaLin.Model
{
    public class BonusesAndPromocodesModel
    {
        private const string KEY = "BONUSSES";

        private BonussesAndPromocodesService _service;

        public BonusesAndPromocodesModel()
        {
            var appUser = AppStorage.GetAppUser(Application.Current);
            _service = new BonussesAndPromocodesService(appUser?.AccessToken);
        }

        public async Task<BonusesAndPromocodes> GetBonusesAndPromocodesAsync()
            => (await _service.GetBonusesAndPromocodes()).Value;

        public async Task<int> GetBonuses()
        {
            if (!Application.Current.Properties.ContainsKey(KEY))
            {
                CallCounter.Called(KEY);

                var result = await _service.GetBonuses();

                // Cached whatever the outcome; later calls read it back with Convert.ToInt32.
                Application.Current.Properties[KEY] = result.Value;
                return result.Value;
            }
            else
                return Convert.ToInt32(Application.Current.Properties[KEY]);
        }

        public async Task<PromoCodeLine> GetAsync(string code)
            => (await _service.GetPromoCode(code)).Value;
    }
}
