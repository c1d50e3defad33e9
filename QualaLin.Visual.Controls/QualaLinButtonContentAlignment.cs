/*
 * Button content layouts: default, image near with text far, or a centred image without text.
 */
namespace QualaLin.Visual.Controls
{
    public enum QualaLinButtonContentAlignment
    {
        Default,
        ImageNearTextFar,
        ImageCenterNoText
    }
}
