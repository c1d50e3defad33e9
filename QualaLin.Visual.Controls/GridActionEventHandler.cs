/*
 * Event signature passing a sender and the grid action arguments.
 */
namespace QualaLin.Visual.Controls
{
    public delegate void GridActionEventHandler(object aSender, GridActionEventArgs aGridActionEventArgs);
}
