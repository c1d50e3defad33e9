/*
 * Holds one key/value pair of any two types, both settable after construction.
 */
namespace QualaLin.ViewModels
{
    public class DictLine<T1, T2>
    {
        public DictLine()
        {

        }

        public T1 Key { get; set; }

        public T2 Value { get; set; }
    }
}
