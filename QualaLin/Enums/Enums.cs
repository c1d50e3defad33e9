/*
 * Declares shared enumerations for log sections, notification levels, order states, payment
 * methods and store kinds, most with Display names as user-facing labels.
 */
using System.ComponentModel.DataAnnotations;

namespace Enums
{
    /// <summary>
    /// Values are explicit, with application-level sections at 100 and 102, so stored numbers stay
    /// fixed if members are reordered.
    /// </summary>
    public enum LogSections
    {
        OnStart = 1,
        OnCheckout = 2,
        OnPayment = 3,
        Others = 4,
        System1C = 5,

        AppLog = 100,
        AppVersion = 102,

    }

    public enum NotifyLevel
    {
        [Display(Name = "Низкий")]
        Low = 0,
        [Display(Name = "Средний")]
        Medium = 1,
        [Display(Name = "Высокий")]
        High = 2
    }

    /// <summary>
    /// Processing is 4, after Delivery at 3, so numeric comparison does not rank progress.
    /// </summary>
    public enum OrderStatus
    {
        [Display(Name = "Отменен")]
        Canceled = 0,
        [Display(Name = "В ожидании")]
        Pending = 1,
        [Display(Name = "Подтвержден")]
        Completed = 2,
        [Display(Name = "Передан курьеру")]
        Delivery = 3,
        [Display(Name = "Обрабатывается")]
        Processing = 4
    }

    public enum PaymentType
    {
        [Display(Name = "Наличные")]
        Cash = 0,
        [Display(Name = "Кредитная карта")]
        CreditCard = 1,
        [Display(Name = "Онлайн оплата")]
        OnlinePayment = 2
    }

    public enum StoreType
    {
        [Display(Name = "Магазин")]
        Store = 0,
        [Display(Name = "Ресторан")]
        Restaurant = 1,
        [Display(Name = "Кафе")]
        Cafe = 2
    }

}
