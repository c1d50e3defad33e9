/*
 * Adds nothing to DataObject but its own type and the Serializable mark.
 */
using System;
using System.Windows.Forms;

namespace QualaLin.Visual.Controls
{
    [Serializable]
    public class ShellDataObject : DataObject
    {
        public ShellDataObject() {}
    }
}
