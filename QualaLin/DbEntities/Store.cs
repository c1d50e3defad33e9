/*
 * Holds a store's profile, phones, working hours and social links. It also exposes OpenLink, a
 * command that opens one of those links chosen by a string key.
 */
using QualaLin.ViewModels;
using System;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QualaLin.DbEntities
{
    public class Store
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public global::Enums.StoreType Type { get; set; }
        public string IE { get; set; }
        public ObservableCollection<string> Phones { get; set; }
        public ObservableCollection<string> WorkingMode { get; set; }
        public ObservableCollection<DictLine<string, string>> WorkingModes { get; set; }
        public string About { get; set; }
        public Command OpenLink { get; set; }
        public string FacebookLink { get; set; }
        public string TwitterLink { get; set; }
        public string InstagramLink { get; set; }
        public string VkLink { get; set; }

        public Store()
        {
            // The command parameter picks the link: "facebook", "twitter", "instagram" or "vk".
            // Any other value, or a non-string parameter, matches no case and does nothing.
            OpenLink = new Command(async (input) =>
            {
                switch (input as string)
                {
                    case "facebook":
                        // Facebook goes through the string overload of Launcher.OpenAsync. The
                        // other links are built into a Uri first, so they must be absolute URI
                        // strings.
                        await Launcher.OpenAsync(FacebookLink);
                        break;
                    case "twitter":
                        await Launcher.OpenAsync(new Uri(TwitterLink));
                        break;
                    case "instagram":
                        await Launcher.OpenAsync(new Uri(InstagramLink));
                        break;
                    case "vk":
                        await Launcher.OpenAsync(new Uri(VkLink));
                        break;
                }
            });
        }
    }
}
