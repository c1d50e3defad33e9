/*
 * Query callback with no arguments that returns a PageOrientation value.
 */
namespace QualaLin.Visual.Controls
{
    public delegate PageOrientation QueryPageOrientationEventHandler();
}
