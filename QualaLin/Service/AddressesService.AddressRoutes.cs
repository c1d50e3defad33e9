/*
 * Wraps the API's address routes: listing the store's addresses, saving one and deleting one by
 * id. Each method goes through the shared BaseService helpers with the token given to the
 * constructor.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;

namespace QualaLin.Service
{
    public class AddressesService : BaseService
    {
        public AddressesService(string accessToken) : base(accessToken)
        {

        }

        public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<Address>>> Get()
        {
            // The base result is split into its success flag and payload, and the payload is
            // wrapped in a typed result that carries the same flag.
            var (success, response) = await this.GetAsync("api/Address/Get/" + AppConstants.STORE_ID);

            return new OperationResult<ObservableCollection<Address>>(response)
            {
                IsSuccess = success
            };
        }
        public async System.Threading.Tasks.Task<OperationResult<int>> Put(Address address)
        {
            // The address is sent as a JSON body; the typed result carries an int.
            var (success, response) = await this.PostAsync("api/Address", address);

            return new OperationResult<int>(response)
            {
                IsSuccess = success
            };
        }

        public async System.Threading.Tasks.Task<OperationResult> Delete(int id)
        {
            // The base result is returned unchanged, with no typed payload.
            OperationResult response = await this.DeleteAsync("api/Address/" + id);

            return response;
        }
    }
}
