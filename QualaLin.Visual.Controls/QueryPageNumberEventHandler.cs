/*
 * Query callback with no arguments that returns a page number as an int.
 */
namespace QualaLin.Visual.Controls
{
    public delegate int QueryPageNumberEventHandler();
}
