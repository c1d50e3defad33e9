using QualaLin.DbEntities.Enums;
using Xamarin.Forms;

namespace QualaLin.ViewModels
{
    /// <summary>
    /// A carousel slide. LinkType chooses how LinkId is opened and defaults to LinkToResource.
    /// </summary>
    public class SliderItem
    {
        public byte Index { get; set; }
        public ImageSource ImageSource { get; set; }
        public Command OpenLink { get; set; }
        public LinkTypes LinkType { get; set; } = LinkTypes.LinkToResource;
        public string LinkId { get; set; }
    }
}
