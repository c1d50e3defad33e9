/*
 * Query callback with no arguments that returns the page count as an int.
 */
namespace QualaLin.Visual.Controls
{
   public delegate int QueryPageCountEventHandler();
}
