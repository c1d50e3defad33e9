/*
 * Reads the signed-in user's bonuses and promo codes, and looks up one promo code. Each is a GET
 * sent with the user's token.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;

namespace QualaLin.Service
{
    public class BonussesAndPromocodesService : BaseService
    {
        public BonussesAndPromocodesService(string accessToken) : base(accessToken)
        {
        }

        public async System.Threading.Tasks.Task<OperationResult<BonusesAndPromocodes>> GetBonusesAndPromocodes()
        {
            // This route has no store id, unlike GetPromoCode.
            var (success, response) = await GetAsync("api/BonussesAndPromocodes/");
            return new OperationResult<BonusesAndPromocodes>(response)
            {
                IsSuccess = success
            };
        }

        public async System.Threading.Tasks.Task<OperationResult<PromoCodeLine>> GetPromoCode(string code)
        {
            // The code is appended unescaped after the store id.
            var (success, response) = await GetAsync("api/BonussesAndPromocodes/GetPromoCode/" + AppConstants.STORE_ID + "/" + code);
            return new OperationResult<PromoCodeLine>(response)
            {
                IsSuccess = success
            };
        }

        public async System.Threading.Tasks.Task<OperationResult<int>> GetBonuses()
        {
            // The bonus total comes back typed as an int.
            var (success, response) = await GetAsync("api/BonussesAndPromocodes/GetBonuses/");
            return new OperationResult<int>(response)
            {
                IsSuccess = success
            };
        }
    }
}
