/*
 * A caption and text pair for display.
 */
namespace QualaLin.DbEntities
{
    public class TextValue
    {
        public string Caption { get; set; }
        public string Text { get; set; }

    }
}
