using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A named query of the older layout manager, used by layout bindings.
    /// </summary>
    public class LayoutQuery : EntityMonitored
    {
        public LayoutQuery(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }

        public String QueryStatement
        {
            get { return Convert.ToString(this["QueryStatement"]); }
            set { this["QueryStatement"] = value; }
        }
    }
}
