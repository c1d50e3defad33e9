/*
 * Shows a payment-failure page whose message is chosen by a numeric reason code and offers a
 * command that returns to the home screen. The constructor first fills the code-to-text table,
 * then creates the command, loads the XAML, binds the page to itself and finally sets the message
 * label. The table must exist before GetReasonMessage runs, and the label field exists only after
 * InitializeComponent, so this order is needed.
 */
using QualaLin.Helpers;
using System;
using System.Collections.Generic;
using System.Net;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views.Checkout
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentFailed : ContentPage
    {
        public Command BackToMainPage { get; set; }

        /// <summary>
        /// reasonCode is only used as a lookup key; no range check is needed because unknown codes
        /// fall back to a generic message.
        /// </summary>
        public PaymentFailed(int reasonCode)
        {
            InitMessagesDict();

            // Replaces the application's root page with a new MainPage("HOME"), so the current
            // navigation stack is discarded rather than popped.
            BackToMainPage = new Command(async () => Application.Current.MainPage = new MainPage("HOME"));

            InitializeComponent();
            // XAML bindings such as the one to BackToMainPage resolve against this page; the
            // command is created before this line because assigning the property later would raise
            // no change notice.
            BindingContext = this;

            PaymentFailedMessage.Text = GetReasonMessage(reasonCode);
        }

        /// <summary>
        /// Maps a reason code to a pair of texts: Item1 describes the decline, Item2 is the advice
        /// shown to the customer. Several codes share the same texts.
        /// </summary>
        private Dictionary<int, Tuple<string, string>> Messages { get; set; }

        /// <summary>
        /// Traced: 5051 yields the headline, a blank line and "Недостаточно средств на карте."; the
        /// period is appended because the stored advice texts end without one.
        /// </summary>
        private string GetReasonMessage(int errorCode)
        {
            if (Messages.ContainsKey(errorCode))
            {
                // Only Item2, the advice for the customer, is shown; Item1 describes the decline
                // and is not displayed. The "&#x0a;" entities decode to newlines, giving a blank
                // line between the headline and the advice.
                return WebUtility.HtmlDecode("Произошла ошибка во время оплаты заказа.&#x0a;&#x0a;" + Messages[errorCode].Item2 + ".");
            }
            else
            {
                // Any code missing from the table, such as 0 or a negative value, gets this
                // generic retry-later advice.
                return WebUtility.HtmlDecode("Произошла ошибка во время оплаты заказа.&#x0a;&#x0a;Пожалуйста попробуйте чуть позже.");
            }
        }

        /// <summary>
        /// Rebuilt for each page instance. The collection initializer calls Add for each entry, so
        /// a repeated key here would throw ArgumentException in the constructor.
        /// </summary>
        private void InitMessagesDict() =>
            Messages = new Dictionary<int, Tuple<string, string>>
            {
                { 5001, new Tuple<string, string>("Отказ эмитента проводить онлайн операцию", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5005, new Tuple<string, string>("Отказ эмитента без объяснения причин", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5006, new Tuple<string, string>("Отказ сети проводить операцию или неправильный CVV код", "Проверьте правильность введенных данных карты или воспользуйтесь другой картой") },
                { 5007, new Tuple<string, string>("Карта потеряна", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5012, new Tuple<string, string>("Карта не предназначена для онлайн платежей", "Воспользуйтесь другой картой или свяжитесь с банком, выпустившим карту") },
                { 5013, new Tuple<string, string>("Слишком маленькая или слишком большая сумма операции", "Проверьте корректность суммы") },
                { 5014, new Tuple<string, string>("Некорректный номер карты", "Проверьте правильность введенных данных карты или воспользуйтесь другой картой") },
                { 5030, new Tuple<string, string>("Ошибка на стороне эквайера — неверно сформирована транзакция", "Повторите попытку позже") },
                { 5031, new Tuple<string, string>("Неизвестный эмитент карты", "Воспользуйтесь другой картой") },
                { 5034, new Tuple<string, string>("Отказ эмитента — подозрение на мошенничество", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5041, new Tuple<string, string>("Карта потеряна", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5043, new Tuple<string, string>("Карта украдена", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5051, new Tuple<string, string>("Недостаточно средств", "Недостаточно средств на карте") },
                { 5054, new Tuple<string, string>("Карта просрочена или неверно указан срок действия", "Проверьте правильность введенных данных карты или воспользуйтесь другой картой") },
                { 5057, new Tuple<string, string>("Ограничение на карте", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5065, new Tuple<string, string>("Превышен лимит операций по карте", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5075, new Tuple<string, string>("Превышено количество неправильных вводов PIN", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5082, new Tuple<string, string>("Неверный CVV код", "Неверно указан код CVV") },
                { 5091, new Tuple<string, string>("Эмитент недоступен", "Повторите попытку позже или воспользуйтесь другой картой") },
                { 5092, new Tuple<string, string>("Эмитент недоступен", "Повторите попытку позже или воспользуйтесь другой картой") },
                { 5096, new Tuple<string, string>("Ошибка банка-эквайера или сети", "Повторите попытку позже") },
                { 5204, new Tuple<string, string>("Операция не может быть обработана по прочим причинам", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5206, new Tuple<string, string>("3-D Secure авторизация не пройдена", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5207, new Tuple<string, string>("3-D Secure авторизация недоступна", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5209, new Tuple<string, string>("3-D Secure авторизация недоступна", "Свяжитесь с вашим банком или воспользуйтесь другой картой") },
                { 5300, new Tuple<string, string>("Лимиты эквайера на проведение операций", "Воспользуйтесь другой картой") }
            };
    }
}
