/*
 * Covers account calls: reading and saving the profile, requesting a verification code, resetting
 * the password, deleting the account, checking a token and reading messages. Most methods wrap
 * their BaseService call in try/catch. The base helpers already turn transport errors into failed
 * results, so these outer handlers catch errors raised while building the typed result. They log
 * the exception text through LogService and return that text as the failure Message.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using QualaLin.ViewModels;
using CoreBase;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using Enums;

namespace QualaLin.Service
{
    public class AppUserService : BaseService
    {
        /// <summary>
        /// Leaves AccessToken null, so GetAsync sends no Authorization header.
        /// </summary>
        public AppUserService()
        {
        }
        public AppUserService(string accessToken) : base(accessToken)
        {
        }

        public async System.Threading.Tasks.Task<OperationResult<AppUser>> Get()
        {
            try
            {
                var (success, response) = await this.GetAsync("api/AppUser");
                return new OperationResult<AppUser>(response)
                {
                    IsSuccess = success
                };
            }
            catch (Exception ex)
            {
                // The exception text is both logged and put into Message, so the caller sees the
                // same detail as the log.
                await LogService.Log(LogException.ToLogString(ex), LogLevels.Error, LogSections.AppLog);

                return new OperationResult<AppUser>
                {
                    IsSuccess = false,
                    Message = LogException.ToLogString(ex)
                };
            }
        }

        public async System.Threading.Tasks.Task<OperationResult> SaveAsync(AppUser appUser)
        {
            try
            {
                return await this.PostAsync("api/AppUser", appUser);
            }
            catch (Exception ex)
            {
                await LogService.Log(LogException.ToLogString(ex), LogLevels.Error, LogSections.AppLog);
                return new OperationResult
                {
                    IsSuccess = false,
                    Message = LogException.ToLogString(ex)
                };
            }
        }

        public async System.Threading.Tasks.Task<OperationResult<PasswordResetViewModel>> SendVerificationCode(string phoneNumber, string code)
        {
            try
            {
                // The store id, phone number and code are inserted into the path in that order,
                // without escaping.
                OperationResult response = await this.GetAsync("api/AppUser/SendVerificationCode/" + AppConstants.STORE_ID +"/" + phoneNumber + "/" + code);

                if (response.IsSuccess)
                {
                    // The payload is parsed from its JSON string form; a successful response with
                    // a null Value makes ToString throw, and the catch below turns that into a
                    // failure.
                    return new OperationResult<PasswordResetViewModel>(JsonConvert.DeserializeObject<PasswordResetViewModel>(response.Value.ToString()))
                    {
                        IsSuccess = true
                    };
                }
                
                // On failure the server's Message is passed through with a null payload.
                return new OperationResult<PasswordResetViewModel> (null)
                {
                    IsSuccess = false,
                    Message = response.Message
                };

            }
            catch (Exception ex)
            {
                await LogService.Log(LogException.ToLogString(ex), LogLevels.Error, LogSections.AppLog);

                return new OperationResult<PasswordResetViewModel>(null)
                {
                    IsSuccess = false,
                    Message = LogException.ToLogString(ex)
                };
            }
        }

        public async System.Threading.Tasks.Task<OperationResult> ResetPassword(string token, string newPassword)
        {
            try
            {
                // EscapeDataString keeps each value inside one path segment: a token "a/b" becomes
                // "a%2Fb", so its slash cannot be read as a route separator.
                OperationResult response = await this.PostAsync("api/AppUser/ResetPassword/" + Uri.EscapeDataString(token) +"/" + Uri.EscapeDataString(newPassword) , null);

                return response;
            }
            catch (Exception ex)
            {
                await LogService.Log(LogException.ToLogString(ex), LogLevels.Error, LogSections.AppLog);

                return new OperationResult()
                {
                    IsSuccess = false,
                    Message = LogException.ToLogString(ex)
                };
            }
        }

        public async System.Threading.Tasks.Task<OperationResult> DeleteAccount()
        {
            try
            {
                // A null body makes PostAsync send the request with no content.
                OperationResult response = await this.PostAsync("api/AppUser/DeleteAccount", null);
                return response;
            }
            catch (Exception ex)
            {
                await LogService.Log(LogException.ToLogString(ex), LogLevels.Error, LogSections.AppLog);
                return new OperationResult()
                {
                    IsSuccess = false,
                    Message = LogException.ToLogString(ex)
                };
            }
        }

        /// <summary>
        /// There is no try/catch here; errors come back as failed results from
        /// BaseService.GetAsync.
        /// </summary>
        public async System.Threading.Tasks.Task<OperationResult> VerifyAccessToken(string appUserId)
        {
            return await this.GetAsync("api/AppUser/VerifyToken/"+ appUserId);
        }

        public async System.Threading.Tasks.Task<OperationResult<System.Collections.Generic.List<AppUserMessage>>> GetMessages()
        {
            try
            {
                // Messages are requested for this store only.
                var (success, response) = await this.GetAsync("api/AppUser/Messages/" + AppConstants.STORE_ID);
                return new OperationResult<System.Collections.Generic.List<AppUserMessage>>(response)
                {
                    IsSuccess = success
                };
            }
            catch (Exception ex)
            {
                await LogService.Log(LogException.ToLogString(ex), LogLevels.Error, LogSections.AppLog);

                return new OperationResult<System.Collections.Generic.List<AppUserMessage>>
                {
                    IsSuccess = false,
                    Message = LogException.ToLogString(ex)
                };
            }
        }
    }
}
