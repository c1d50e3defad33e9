/*
 * Button styles: custom, or one of five predefined kinds such as Ok.
 */
namespace QualaLin.Visual.Controls
{
    public enum QualaLinButtonStyle
    {
        Custom,
        Ok,
        Cancel,
        Close,
        Next,
        Back
    }
}
