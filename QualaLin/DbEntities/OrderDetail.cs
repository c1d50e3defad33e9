/*
 * One order line with its price, percent discount, count, stock and optional ingredients.
 */
using System;
using System.Collections.Generic;

namespace QualaLin.DbEntities
{
    public class OrderDetail
    {
        public int Id { get; set; }
        public string OrderId { get; set; }
        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        /// <summary>
        /// Discount is a percent: Price 200 with Discount 15 gives 200 * 85 / 100 = 170.
        /// </summary>
        public decimal PriceWithDiscounts => Price * (100 - Discount) / 100;
        /// <summary>
        /// With Count 2 this reads "Итого: 170.00 * 2 = 340.00". The decimal separator follows the
        /// current culture.
        /// </summary>
        public string PriceWithDiscountsDisplay => $"Итого: { String.Format("{0:0.00}", PriceWithDiscounts) } * { Count } = { String.Format("{0:0.00}", PriceWithDiscounts * Count) }";
        public string CouponCode { get; set; }
        public string ImageURI { get; set; }
        public bool IsByPiece { get; set; }
        public double StockCount { get; set; }
        public List<Ingredient> Ingredients { get; set; }
    }
}
