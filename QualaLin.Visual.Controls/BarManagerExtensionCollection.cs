/*
 * Holds BarManagerExtension items in a bindable list; AddCollection appends every item of another
 * collection in its enumeration order, without checking for duplicates.
 */
using System.ComponentModel;

namespace QualaLin.Visual.Controls
{
    public class BarManagerExtensionCollection : BindingList<BarManagerExtension>
    {
        public BarManagerExtensionCollection()
        {}

        public void AddCollection(BarManagerExtensionCollection aBarManagerCollection)
        {
            foreach (BarManagerExtension barManagerExtension in aBarManagerCollection)
                Add(barManagerExtension);
        }
    }
}
