/*
 * Describes a customer order with its lines, delivery and payment choices, discount data and
 * address parts. IsValid checks whether the order can be sent and returns a flag with a Russian
 * message. Two read-only properties turn StatusId into a label and a hex color for display. Each
 * uses a switch that sends every unlisted status to a shared default.
 */
using QualaLin.CustomComponents;
using QualaLin.DbEntities.Enums;
using Enums;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace QualaLin.DbEntities
{
    public class Order
    {
        public string Id { get; set; }
        public int OrderNumber { get; set; }
        public string StoreId { get; set; }
        public string CustomerId { get; set; }
        public string DeviceId { get; set; }
        public string ShippingAddress { get; set; }
        public string Comments { get; set; }
        public decimal Summa { get; set; }
        public decimal DeliveryPrice { get; set; }
        public DateTime? OrderDate { get; set; }
        public string OrderDateDisplay
        {
            // Formats as 24-hour time followed by day.month.year, and yields null when OrderDate
            // is null.
            get => OrderDate?.ToString("HH:mm dd.MM.yyyy");
        }
        public DateTime? DeliveryDate { get; set; }
        public DeliveryTypes DeliveryType { get; set; }
        public byte CountOfPersons { get; set; }
        public OrderStatus StatusId { get; set; }
        /// <summary>
        /// Computed from StatusId on each read, so it always matches the current status.
        /// </summary>
        public string OrderStatusName { get => GetOrderStatusName(); }
        public string OrderStatusColor { get => GetOrderStatusColor(); }
        public PaymentType PaymentTypeId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerLastname { get; set; }
        public string Phonenumber { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string Street { get; set; }
        public byte PromocodeType { get; set; }
        public string PromoCode { get; set; }
        public int DiscountBonusses { get; set; }
        public UserDiscountTypes UserDiscountType { get; set; }
        public string House { get; set; }
        public byte Entrance { get; set; }
        public short EntranceCode { get; set; }
        public byte Floor { get; set; }
        public short Apartment { get; set; }
        public List<OrderDetail> Details { get; set; }
        public bool IsActive { get; set; }
        public int StoreBranchId { get; set; }
        public string StoreBranchAddress { get; set; }

        /// <summary>
        /// The checks run in order, and the first failure is returned. Details, CustomerId and
        /// ShippingAddress must not be null, because Count and Trim are called on them directly.
        /// Trim makes a whitespace-only id or address count as empty.
        /// </summary>
        public (bool Result, string Message) IsValid()
        {
            if (Details.Count == 0)
            {
                return (false, "Заказ отсуствует.");
            }
            if (string.IsNullOrEmpty(CustomerId.Trim()))
            {
                return (false, "ИД покупателя не валидный.");
            }
            if (string.IsNullOrEmpty(ShippingAddress.Trim()))
            {
                return (false, "Адрес покупателя не правильный.");
            }
            return (true, "Заказ валидный"); ;
        }
        private string GetOrderStatusName()
        {
            switch (StatusId)
            {
                case OrderStatus.Pending:
                    return "В ожидании";
                case OrderStatus.Completed:
                    return "Завершен";
                case OrderStatus.Processing:
                    return "Обрабатывается";
                case OrderStatus.Delivery:
                    return "Передан курьеру";
                // Any status other than the four above, including undefined numeric values, gets
                // the cancelled label.
                default:
                    return "Отменен";
            }
        }

        private string GetOrderStatusColor()
        {

            switch (StatusId)
            {
                case OrderStatus.Pending:
                    return "#FA7928";
                case OrderStatus.Completed:
                    return "#37C867";
                case OrderStatus.Processing:
                    return "#31A7E7";
                // Pending and Delivery share the same orange.
                case OrderStatus.Delivery:
                    return "#FA7928";
                // This default color matches the hex value in AppConstants.MainColor.
                default:
                    return "#EB4C42";
            }
        }
    }
}
