/*
 * Backs the promotions page: promotions load on a background task started in the constructor, and
 * a command opens the details page for one promotion. Promotions stays null until the load
 * completes, after which change notifications tell the page whether to show the list or the empty
 * state.
 */
using QualaLin.DbEntities;
using QualaLin.Model;
using QualaLin.Views;
using Xamarin.Forms;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Linq;
using System.Runtime.CompilerServices;


namespace QualaLin.ViewModels
{
    internal class PromotionsPageViewModel : INotifyPropertyChanged
    {
        public Command OpenDetails { get; set; }
        public ObservableCollection<Promotion> Promotions { get; set; }
        public bool IsThereNotAnyPromotions { get; set; }

        public INavigation Navigation { get; }

        public PromotionsPageViewModel(INavigation navigation)
        {
            OpenDetails = new Command(async (id) =>
            {
                // Ids are compared as strings, so the command parameter is matched through
                // ToString.
                var promo = Promotions.FirstOrDefault(x => x.Id == id.ToString());
                if (promo != default)
                    await Navigation.PushAsync(new PromotionDetails(promo));
            });

            _ = Task.Run(async () =>
            {
                var promotionsModel = new PromotionsModel();
                Promotions = await promotionsModel.GetAllAsync();
                if (Promotions.Count > 0)
                {
                    IsThereNotAnyPromotions = false;
                    // The list is announced only when it has entries; the empty flag is announced
                    // in both cases.
                    OnPropertyChanged(nameof(Promotions));
                }
                else
                {
                    IsThereNotAnyPromotions = true;
                }
                OnPropertyChanged(nameof(IsThereNotAnyPromotions));
            });

            Navigation = navigation;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged([CallerMemberName] string propName = null)
        {
            if (propName != null)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
    }
}
