using Xamarin.Forms;

namespace QualaLin.Views
{
    /// <summary>
    /// The app's root page: one tab per section, each with its own navigation stack. The account
    /// section is the login page while nobody is logged in, and the sections that need a user
    /// (orders, notifications, bonuses) appear only once someone is.
    /// </summary>
    public class MainPage : TabbedPage
    {
        #region Sections

        private const string HOME = "HOME";
        private const string USER_ACCOUNT = "USER_ACCOUNT";
        private const string PROMOTIONS = "PROMOTIONS";
        private const string ORDERS_HISTORY = "ORDERS_HISTORY";
        private const string NOTIFICATIONS = "NOTIFICATIONS";
        private const string BONUSSES = "BONUSSES";
        private const string CONTACTS = "CONTACTS";

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the sections and shows the one named first (HOME when the name is unknown).
        /// </summary>
        /// <param name="aSection">HOME, USER_ACCOUNT, PROMOTIONS, ORDERS_HISTORY, NOTIFICATIONS, BONUSSES or CONTACTS.</param>
        public MainPage(string aSection)
        {
            var appUser = AppStorage.GetAppUser(Application.Current);
            var isLoggedIn = appUser != null && !appUser.IsNull;

            AddSection(HOME, "Главная", new HomePage(), aSection);
            AddSection(USER_ACCOUNT, "Личный кабинет", isLoggedIn ? (Page)new UserAccount() : new LoginPage(), aSection);
            AddSection(PROMOTIONS, "Акции", new PromotionsPage(), aSection);
            if (isLoggedIn)
            {
                AddSection(ORDERS_HISTORY, "История заказов", new OrdersHistoryPage(), aSection);
                AddSection(NOTIFICATIONS, "Уведомления", new Notifications(), aSection);
                AddSection(BONUSSES, "Бонусы и промокоды", new BonussesAndPromoCodes(), aSection);
            }
            AddSection(CONTACTS, "О нас / контакты", new ContactPage(), aSection);
        }

        #endregion

        #region Helpers

        private void AddSection(string aName, string aTitle, Page aPage, string aSection)
        {
            var section = new NavigationPage(aPage) { Title = aTitle };
            Children.Add(section);
            if (aName == aSection)
                CurrentPage = section;
        }

        #endregion
    }
}
