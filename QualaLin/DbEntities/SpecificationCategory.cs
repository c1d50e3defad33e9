/*
 * Groups named specification lines under a category for one product. Each Specification links back
 * to its category through SpecificationCategoryId and holds a name and a value.
 */
using System.Collections.ObjectModel;

namespace QualaLin.DbEntities
{
    public class SpecificationCategory
    {
        public int Id { get; set; }
        public string ProductId { get; set; }
        public string Name { get; set; }
        public ObservableCollection<Specification> Details { get; set; }
    }
    public class Specification
    {
        public int Id { get; set; }
        public int SpecificationCategoryId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
