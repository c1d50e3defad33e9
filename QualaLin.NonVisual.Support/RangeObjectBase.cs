/*
 * Exposes a late-bound range through its inherited invoke helpers, which get or set properties and
 * call methods by name on the wrapped object. The indexer builds a new RangeObject with this
 * object as parent, so that child joins this object's child list and is disposed when this object
 * frees its resources, unless it is removed from its parent first.
 */
using System;

namespace QualaLin.NonVisual.Support
{
    public abstract class RangeObjectBase : LateBoundObjectHierarchyMemberBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aRange"></param>
        protected RangeObjectBase(LateBoundObjectHierarchyMemberBase aParent, object aRange)
            : base(aParent, aRange) { }

        public RangeObject this[int aRowIndex, int aColumnIndex]
        {
            // The offset arguments are passed row first, then column.
            get { return new RangeObject(this, this.InvokeGetProperty("Offset", new object[] { aRowIndex, aColumnIndex })); }
        }

        public object Value
        {
            get { return this.InvokeGetProperty("Value"); }
            set { this.InvokeSetProperty("Value", value); }
        }

        public string Formula
        {
            get { return this.InvokeGetProperty("Formula").ToString(); }
            set { this.InvokeSetProperty("Formula", value); }
        }

        public int Count
        {
            get { return Convert.ToInt32(this.InvokeGetProperty("Count")); }
        }

        public double GetValue()
        {
            object curValue = this.Value;

            return (curValue != null && !(curValue is DBNull)) 
                        ? Convert.ToDouble(curValue) 
                        : 0;
        }

        public string GetText()
        {
            object curValue = this.Value;

            // A null or DBNull value gives an empty string instead of null.
            return (curValue != null && !(curValue is DBNull))
                        ? Convert.ToString(curValue)
                        : string.Empty;
        }

        public void Select()
        {
            this.InvokeMethod("Select");
        }

        public void Insert(xlDirection aDirection)
        {
            this.InvokeMethod("Insert", new object[] { aDirection });
        }

        public void Delete()
        {
            this.InvokeMethod("Delete");
        }

        /// <summary>
        /// This overload passes the shift direction as the only argument; the parameterless Delete
        /// passes none.
        /// </summary>
        public void Delete(xlDeleteShiftDirection aDeleteShiftDirection)
        {
            this.InvokeMethod("Delete", new object[] { aDeleteShiftDirection });
        }

        public void Calculate()
        {
            this.InvokeMethod("Calculate");
        }
    }
}
