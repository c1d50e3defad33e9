/*
 * Asks the API whether a coordinate lies inside a branch's delivery area and returns the answer as
 * a typed boolean result.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;
using System;
using System.Globalization;
using Xamarin.Essentials;

namespace QualaLin.Service
{
    public class GeoCordinatesService : BaseService
    {
        public GeoCordinatesService()
        {
        }

        public async System.Threading.Tasks.Task<OperationResult<bool>> IsAppUserInDeliveryArea(string storeId, int branchId, double lat, double lng)
        {
            // Invariant culture keeps a dot decimal: 55.75 becomes "55.75" even where the device
            // culture would write "55,75".
            var r = await PostAsync($"api/GeoCoordinate/IsAppUserInDeliveryArea/{AppConstants.STORE_ID}/{branchId}/{lat.ToString(CultureInfo.InvariantCulture)}/{lng.ToString(CultureInfo.InvariantCulture)}", null);


            // Convert.ToBoolean turns a null Value into false, so a failed call yields false with
            // IsSuccess false.
            return new OperationResult<bool>
            {
                IsSuccess = r.IsSuccess,
                Value = Convert.ToBoolean(r.Value)
            };
        }
    }
}
