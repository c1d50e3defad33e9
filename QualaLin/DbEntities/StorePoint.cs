using QualaLin.DbEntities.Enums;

namespace QualaLin.DbEntities
{
    /// <summary>
    /// Store branch with map coordinates.
    /// </summary>
    public class StorePoint
    {
        public int Id { get; set; }
        ///<summary>
        ///ИД Магазина
        ///</summary>
        public string StoreId { get; set; }
        ///<summary>
        ///Название магазина
        ///</summary>
        public string Title { get; set; }
        ///<summary>
        ///ИД Города
        ///</summary>
        public int CityId { get; set; }
        ///<summary>
        ///Адрес (Улица, бульвар, номер дома, корпус, строение или др.)
        ///</summary>
        public string Address { get; set; }
        ///<summary>
        ///Широта
        ///</summary>
        public double Lat { get; set; }
        ///<summary>
        ///Долгота
        ///</summary>
        public double Long { get; set; }
    }
}
