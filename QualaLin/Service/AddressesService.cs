/*
 * Wraps the address endpoints of the server API for one access token: each method calls a request
 * helper inherited from BaseService and turns its success flag and response into an
 * OperationResult. Put sends the address with a POST, Get returns the list, and Delete targets one
 * id.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CoreBase;
using QualaLin.DbEntities;

namespace QualaLin.Service
{
    public class AddressesService : BaseService
    {
        public AddressesService(string accessToken) : base(accessToken)
        {

        }

        public async Task<OperationResult<int>> Put(Address address)
        {
            var (isSuccess, response) = await PostAsync("api/Addresses/", address);
            return new OperationResult<int>(response)
            {
                IsSuccess = isSuccess
            };
        }

        public async Task<OperationResult<ObservableCollection<Address>>> Get()
        {
            var (isSuccess, response) = await GetAsync("api/Addresses/");
            return new OperationResult<ObservableCollection<Address>>(response)
            {
                IsSuccess = isSuccess
            };
        }

        public async Task<OperationResult> Delete(int id)
        {
            return await DeleteAsync($"api/Addresses/{id}");
        }
    }
}
