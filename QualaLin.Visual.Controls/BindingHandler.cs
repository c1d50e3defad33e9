/*
 * Lists the two binding modes a control can be given.
 */
namespace QualaLin.Visual.Controls
{
    public enum BindingHandler
    {
        None,
        TreatEmptyValueAsDBNull
    }
}
