namespace QualaLin.DbEntities
{
    /// <summary>
    /// Payment request sent for an order.
    /// </summary>
    public class PaymentRequest
    {
        /// <summary>
        /// ID магазина
        /// </summary>
        public string StoreId { get; set; }
        /// <summary>
        /// ИД в таблице (чаще всего ID пользователя)
        /// </summary>
        public string AppUserId { get; set; }
        /// <summary>
        /// ИД заказа
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// Сумма к оплате
        /// </summary>
        public decimal Amount { get; set; }
    }
}
