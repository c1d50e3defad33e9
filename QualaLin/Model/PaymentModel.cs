/*
 * Requests a payment token for a payment request from PaymentService, authorized with the stored
 * user's access token; a missing user throws before any request.
 */
using System;
using System.Threading.Tasks;
using QualaLin.DbEntities;
using QualaLin.Service;
using CoreBase;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QualaLin.Model
{
    public class PaymentModel
    {
        public async Task<OperationResult> GenToken(PaymentRequest paymentRequest)
        {
            var user = AppStorage.GetAppUser(Application.Current);
            var paymentService = new PaymentService(user.AccessToken);

            return await paymentService.GenToken(paymentRequest);
        }
    }
}
