/*
 * Query callback with no arguments that returns the report as an untyped object.
 */
namespace QualaLin.Visual.Controls
{
    public delegate object QueryReportEventHandler();
}
