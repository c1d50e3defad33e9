/*
 * The kind of discount on an order; zero means none was applied.
 */
namespace QualaLin.DbEntities.Enums
{
    public enum UserDiscountTypes
    {
        None = 0,
        Bonus = 1,
        PromoCode = 2

    }
}
