/*
 * Requests a payment request token by posting a PaymentRequest with the user's token, and returns
 * the server's untyped result.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;
using System;

namespace QualaLin.Service
{
    public class PaymentService : BaseService
    {
        public PaymentService(string accessToken) : base(accessToken)
        {
        }


        public async System.Threading.Tasks.Task<OperationResult> GenToken(PaymentRequest paymentRequest)
        {
            return await PostAsync("api/Payments/GeneratePaymentRequestToken", paymentRequest);
        }
    }
}
