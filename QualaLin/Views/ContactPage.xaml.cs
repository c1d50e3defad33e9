/*
 * Contact page: a command opens the user agreement or privacy policy, while a main-thread task
 * loads the store, turns its seven daily hours into day/value lines, reveals the social links that
 * are set, and binds the page to the store.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using QualaLin.Model;
using QualaLin.ViewModels;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactPage : ContentPage
    {
        public Store Store { get; set; }

        public ContactPage()
        {
            OpenDoc = new Command<object>(async (type) =>
            {
                string link;
                // The command parameter's text must parse as an integer, or int.Parse throws; 1
                // picks the user agreement, any other number the privacy policy.
                if (int.Parse(type.ToString()) == 1)
                    link = AppConstants.URL + "Docs/UserAgreements/" + AppConstants.STORE_ID;
                else
                    link = AppConstants.URL + "Docs/PrivacyPolicy/" + AppConstants.STORE_ID;
                await Navigation.PushAsync(new Docs(link));
            });
            Device.BeginInvokeOnMainThread(async () =>
            {
                Store store = await new StoreModel().GetAsync();
                ObservableCollection<DictLine<string, string>> workingModes = new ObservableCollection<DictLine<string, string>>();
                string[] days = { $"{"Понедельник"}", $"{"Вторник"}", $"{"Среда"}", $"{"Четверг"}", $"{"Пятница"}", $"{"Суббота"}", $"{"Воскресенье"}" };
                // WorkingMode must hold at least seven entries, index 0 being Monday's hours.
                for (int index = 0; index < 7; index++)
                {
                    workingModes.Add(new DictLine<string, string> { Key = days[index], Value = store.WorkingMode[index] });
                }
                store.WorkingModes = workingModes;
                // A null or empty link leaves its control's visibility unchanged.
                if (!string.IsNullOrEmpty(store.FacebookLink))
                    fb_link.IsVisible = true;
                if (!string.IsNullOrEmpty(store.TwitterLink))
                    twitter_link.IsVisible = true;
                if (!string.IsNullOrEmpty(store.InstagramLink))
                    instagram_link.IsVisible = true;
                if (!string.IsNullOrEmpty(store.VkLink))
                    vk_link.IsVisible = true;
                // Bound last, so WorkingModes is already filled when bindings read it.
                BindingContext = store;
            });
            InitializeComponent();
        }

        public Command OpenDoc { get; set; }
    }
}
