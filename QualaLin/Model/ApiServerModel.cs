/*
 * Returns the store's delivery terms, fetching them once through CommonService and keeping them in
 * the application's Properties under DELIVERY for later calls.
 */
using QualaLin.DbEntities;
using QualaLin.Service;
using CoreBase;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace QualaLin.Model
{
    public class ApiServerModel
    {
        const string API_SERVER = "API_SERVER";
        const string APP_SETTINGS = "APP_SETTINGS";
        const string DELIVERY = "DELIVERY";

        public async System.Threading.Tasks.Task<ObservableCollection<TextValue>> GetDeliveryTerms()
        {
            // A present key is used as is; `as` gives null if the stored object is of another
            // type.
            if (Application.Current.Properties.ContainsKey(DELIVERY))
            {
                return Application.Current.Properties[DELIVERY] as ObservableCollection<TextValue>;
            }
            else
            {
                var (success, availableDelivery) = await new CommonService().GetDeliveryTerms();
                // On failure nothing is stored and null is returned, so the next call tries the
                // server again.
                if (success)
                {
                    Application.Current.Properties[DELIVERY] = availableDelivery;
                    return availableDelivery;
                }
                else
                    return null;
            }
        }
    }
}
