/*
 * Holds one catalog category with its image address and a flag for whether it contains products,
 * and can return a shallow copy of itself.
 */
using System;

namespace QualaLin.Entities
{
    public class Category : ICloneable
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ImageURI { get; set; }
        public bool ContainsProducts { get; set; }

        public object Clone()
            => (Category)MemberwiseClone();
    }
}
