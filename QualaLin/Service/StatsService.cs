/*
 * Posts visit traffic and user device info to the API's stats routes without a token, and returns
 * the server's untyped result.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;
using System.Threading.Tasks;

namespace QualaLin.Service
{
	public class StatsService : BaseService
	{
		public async System.Threading.Tasks.Task<OperationResult> Visit(Traffic traffic)
		{
			return await PostAsync("api/Stats/Visit", traffic);
		}

		public async System.Threading.Tasks.Task<OperationResult> AppUserDeviceInfo(AppUserDeviceInfo deviceInfo)
		{
			return await PostAsync("api/Stats/AppUserDeviceInfo", deviceInfo);
		}
	}
}
