using QualaLin.Constants;
using QualaLin.DbEntities.Enums;
using Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QualaLin.DbEntities
{
    /// <summary>
    /// Store settings loaded from the backend.
    /// </summary>
    public class Settings : INotifyPropertyChanged
    {
        public string ContactPhone { get; set; }
        public string OrderCompleteText { get; set; }
        /// <summary>
        /// Активация промокодов
        /// </summary>
        public bool PromoCode { get; set; }
        /// <summary>
        /// Активация онлайн платежей
        /// </summary>
        public bool OnlinePayment { get; set; }
        /// <summary>
        /// Расположение картинок (0 - вертикальное, 1 - горизонтальное)
        /// </summary>
        public byte AspectImages { get; set; }
        /// <summary>
        /// Описание

        /// 0 - Не активна возможность оплаты бонусами
        /// 1 - По проценту
        /// 2 - По 100 рублей
        /// </summary>
        public BonusPolicy BonusPolicy { get; set; }
        public CatalogView CatalogView { get; set; }//grid, columns, rows
        public CatalogLabelView CatalogLabelView { get; set; }//None, Black text, White text
        public byte BonusDeductionLimit { get; set; }
        /// <summary>
        /// Стоимость доставки
        /// </summary>
        private decimal deliveryPrice;
        /// <summary>
        /// The only property that notifies, so delivery price changes refresh bound views.
        /// </summary>
        public decimal DeliveryPrice { get => deliveryPrice; set { deliveryPrice = value; OnPropChanged(); } }
        /// <summary>
        /// Текущая версия на складе
        /// </summary>
        public string AppVersion { get; set; }
        /// <summary>
        /// URI Android
        /// </summary>
        public string URIGooglePlay { get; set; }
        /// <summary>
        /// URI iOS
        /// </summary>
        public string URIAppStore { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Условие для бесплатной доставки
        /// </summary>
        public decimal AmountCondition4FreeDelivery { get; set; }
        /// <summary>
        /// Список сообщений на главном экране
        /// </summary>
        public List<AppUserMessage> Messages { get; set; }
        /// <summary>
        /// Разрешить обрабатывать заказы
        /// </summary>
        public bool AllowOrders { get; set; }
        /// <summary>
        /// Сообщние о запрете обработки заказов
        /// </summary>
        public string MessageOnStopTakingOrders { get; set; }
        /// <summary>
        /// Расширенные данные
        /// </summary>
        public bool ExtraDataEnabled { get; set; }
        public string ExtraDataTitle { get; set; }
        public void OnPropChanged([CallerMemberName] string propName = null)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// Copies just these nine fields from data. View, message, version, link and
        /// order-permission settings keep their current values. data must not be null.
        /// </summary>
        public void Init(Settings data)
        {
            ContactPhone = data.ContactPhone;
            PromoCode = data.PromoCode;
            OrderCompleteText = data.OrderCompleteText;
            OnlinePayment = data.OnlinePayment;
            AspectImages = data.AspectImages;
            DeliveryPrice = data.DeliveryPrice;
            BonusPolicy = data.BonusPolicy;
            BonusDeductionLimit = data.BonusDeductionLimit;
            AmountCondition4FreeDelivery = data.AmountCondition4FreeDelivery;
        }
    }
}
