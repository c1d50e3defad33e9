/*
 * Handles sign-in, phone checks and registration through the API's token, verify-phone and
 * registration routes. The class is built without an access token.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using QualaLin.ViewModels;
using CoreBase;
using Newtonsoft.Json;
using System;

namespace QualaLin.Service
{
    public class AuthService : BaseService
    {
        public async System.Threading.Tasks.Task<OperationResult> Login(string login, string password)
        {
            // The credentials and the store id go as one JSON object with the keys login, password
            // and storeId.
            OperationResult response = await PostAsync("token", new { 
                login = login,
                password = password,
                storeId = AppConstants.STORE_ID
            });

            // On success the JSON Value is replaced in the same result by a deserialized AppUser;
            // a failed result keeps its original Value.
            if (response.IsSuccess)
            {
                AppUser mapped = JsonConvert.DeserializeObject<AppUser>(response.Value.ToString());
                response.Value = mapped;
            }

            return response;
        }

        /// <summary>
        /// Проверка номера телефона
        /// </summary>
        public async System.Threading.Tasks.Task<OperationResult> VerifyPhone(string phoneNumber)
        {
            // In this route the phone number comes before the store id, unlike the other routes.
            OperationResult response = await GetAsync("verify-phone/"+ phoneNumber + "/" + AppConstants.STORE_ID);

            return response;
        }

        public async System.Threading.Tasks.Task<OperationResult> Registration(RegistrationViewModel model)
        {
            // The view model is posted as JSON and the server's result is returned unchanged.
            OperationResult response = await PostAsync("registration", model);

            return response;
        }
    }
}
