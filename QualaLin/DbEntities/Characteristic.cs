/*
 * A named product option with its own price.
 */
namespace QualaLin.DbEntities
{
    public class Characteristic
    {
        public string Name { get; set; }
        public decimal Price { get; set; }
    }
}
