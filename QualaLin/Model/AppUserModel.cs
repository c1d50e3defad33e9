/*
 * Connects the user-account screens to AppUserService. GetAsync looks up the current user in three
 * places in turn: the in-memory application properties, then secure storage, whose JSON result is
 * then kept in memory, then the server. Passing an access token skips both local sources, and the
 * server result is not cached. The other methods build a new service for each call, mostly
 * authorized with the token of the user held by AppStorage; verification and password reset go
 * without a token.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Service;
using QualaLin.ViewModels;
using CoreBase;
using Newtonsoft.Json;
using Plugin.SecureStorage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QualaLin.Model
{
    public class AppUserModel
    {
        /// <summary>
        /// Key shared by the in-memory properties and secure storage.
        /// </summary>
        const string USER_DATA = "USER_DATA";

        private readonly Application app;
        
        public AppUserModel(Application app)
            => this.app = app;

        /// <summary>
        /// With no token and no local copy, the server is called with an empty token.
        /// </summary>
        public async Task<AppUser> GetAsync(string accessToken = "")
        {
            if (app.Properties.ContainsKey(USER_DATA) && string.IsNullOrEmpty(accessToken))
                return app.Properties[USER_DATA] as AppUser;
            else if (CrossSecureStorage.Current.HasKey(USER_DATA) && string.IsNullOrEmpty(accessToken))
            {
                AppUser result = JsonConvert.DeserializeObject<AppUser>(
                    CrossSecureStorage.Current.GetValue(USER_DATA, null));
                app.Properties[USER_DATA] = result;
                return result;
            }
            else
            {
                var service = new AppUserService(accessToken);
                return (await service.Get()).Value;
            }
        }

        public async Task<OperationResult> SaveAsync(AppUser appUser)
            => await new AppUserService(appUser.AccessToken)
                .SaveAsync(appUser);

        /// <summary>
        /// The phone number is reduced to its digits before sending, so text formatted by the phone
        /// mask is accepted.
        /// </summary>
        public async Task<OperationResult<PasswordResetViewModel>> SendVerificationCode(string phoneNumber, string code)
        {
            var service = new AppUserService();
            return await service.SendVerificationCode(
                PhoneParser.Parse(phoneNumber), code);
        }

        public async Task<OperationResult> ResetPassword(
            string token, string newPassword)
        {
            var service = new AppUserService();
            return await service.ResetPassword(token, newPassword);
        }

        /// <summary>
        /// If AppStorage returns no user, reading its token throws before any request.
        /// </summary>
        public async Task<OperationResult> DeleteAccount()
        {
            var user = AppStorage.GetAppUser(Application.Current);
            var service = new AppUserService(user.AccessToken);
            return await service.DeleteAccount();
        }

        /// <summary>
        /// If AppStorage returns no user, reading its token throws before any request.
        /// </summary>
        public async Task<OperationResult> VerifyAccessToken()
        {
            var user = AppStorage.GetAppUser(Application.Current);
            var service = new AppUserService(user.AccessToken);
            return await service.VerifyAccessToken(user.Id);
        }

        public async Task<List<AppUserMessage>> GetMessages()
        {
            var user = AppStorage.GetAppUser(Application.Current);
            // Unlike the methods above, a missing user here only leaves the token null.
            var service = new AppUserService(user?.AccessToken);
            return (await service.GetMessages()).Value;
        }
    }
}
