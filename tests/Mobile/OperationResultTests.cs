using System.Collections.ObjectModel;
using CoreBase;
using Newtonsoft.Json;
using QualaLin.DbEntities;
using Xunit;

namespace QualaLin.Tests.Mobile
{
    public class OperationResultTests
    {
        [Fact]
        public void Deconstructs_into_success_and_value()
        {
            var (isSuccess, value) = new OperationResult<int>(5) { IsSuccess = false };

            Assert.False(isSuccess);
            Assert.Equal(5, value);
        }

        [Fact]
        public void Reads_the_value_of_a_server_reply_as_its_type()
        {
            var reply = JsonConvert.DeserializeObject<OperationResult>("{\"IsSuccess\":true,\"Value\":[{\"Id\":3,\"Street\":\"Lenina\",\"House\":\"5\"}]}");
            var (success, response) = reply;

            var addresses = new OperationResult<ObservableCollection<Address>>(response) { IsSuccess = success };

            Assert.True(addresses.IsSuccess);
            Assert.Equal(3, addresses.Value[0].Id);
            Assert.Equal(", Lenina, 5", addresses.Value[0].FullAddress);
        }
    }
}
