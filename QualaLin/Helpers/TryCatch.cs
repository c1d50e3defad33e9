/*
 * Runs an asynchronous delegate and, when it throws, logs the exception through LogService instead
 * of rethrowing. The generic form then returns default(T); the void form also passes extra text to
 * the log and cannot be awaited by callers.
 */
using QualaLin.DbEntities;
using QualaLin.Service;
using System;
using System.Threading.Tasks;

namespace QualaLin.Helpers
{
    class TryCatch
    {
        public static async Task<T> Call<T>(Func<Task<T>> func)
        {
            try
            {
                return await func();
            }
            catch (Exception e)
            {
                await LogService.Log(LogException.ToLogString(e));
            }

            return default;
        }

        public static async void Call(Func<Task> func, string additionalData = "")
        {
            try
            {
                await func();
            }
            catch (Exception e)
            {
                await LogService.Log(LogException.ToLogString(e), det: additionalData);
            }
        }
    }
}
