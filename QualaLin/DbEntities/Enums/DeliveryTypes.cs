/*
 * Delivery modes numbered from one; no member has the value zero.
 */
namespace QualaLin.DbEntities.Enums
{
    public enum DeliveryTypes
    {
        Delivery = 1,
        PickUp = 2,
        FreeDelivery = 3
    }
}
