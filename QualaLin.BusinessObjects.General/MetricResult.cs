/*
 * Entity for one named metric value recorded under a metric test result, together with the class
 * and assembly it came from and three comparison flags. New rows start with all three flags false.
 * DoValidate reports every one of the seven mapped columns other than MetricTestResultId that is
 * still DBNull.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class MetricResult : EntityMonitored
    {
        public MetricResult(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
            // Defaulting the flags keeps their Boolean getters usable on new rows, because
            // Convert.ToBoolean rejects DBNull.
            if (State == DataRowState.Added)
            {
                IsComparable = false;
                IsErrorOnCompare = false;
                IsWarnOnCompare = false;
            }
        }


        /// <summary>
        /// This is the column that MetricResultService uses as the foreign key to the parent test
        /// result.
        /// </summary>
        public Int32 MetricTestResultId
        {
            get { return Convert.ToInt32(this["MetricTestResultId"]); }
            set { this["MetricTestResultId"] = value; }
        }

        public String FullyQualifiedClassName
        {
            get { return Convert.ToString(this["FullyQualifiedClassName"]); }
            set { this["FullyQualifiedClassName"] = value; }
        }

        public String AssemblyPartialFileName
        {
            get { return Convert.ToString(this["AssemblyPartialFileName"]); }
            set { this["AssemblyPartialFileName"] = value; }
        }

        [RequiredField]
        public String Name
        {
            get { return Convert.ToString(this["Name"]); }
            set { this["Name"] = value; }
        }

        public String MetricValue
        {
            get { return Convert.ToString(this["MetricValue"]); }
            set { this["MetricValue"] = value; }
        }

        public Boolean IsComparable
        {
            get { return Convert.ToBoolean(this["IsComparable"]); }
            set { this["IsComparable"] = value; }
        }

        public Boolean IsErrorOnCompare
        {
            get { return Convert.ToBoolean(this["IsErrorOnCompare"]); }
            set { this["IsErrorOnCompare"] = value; }
        }

        public Boolean IsWarnOnCompare
        {
            get { return Convert.ToBoolean(this["IsWarnOnCompare"]); }
            set { this["IsWarnOnCompare"] = value; }
        }

        /// <summary>
        /// Checks the raw column values rather than the properties, because Convert.ToString turns
        /// DBNull into an empty string and would hide a missing value.
        /// </summary>
        protected override void DoValidate()
        {
            // Base validation runs first; each check below records its own error, so several
            // missing columns produce several messages.
            base.DoValidate();

            if (this["FullyQualifiedClassName"] == System.DBNull.Value)
                RecordValidationError("Fully Qualified Class Name is a required field.", true);
            if (this["AssemblyPartialFileName"] == System.DBNull.Value)
                RecordValidationError("Assembly Partial File Name is a required field.", true);
            if (this["Name"] == System.DBNull.Value)
                RecordValidationError("Name is a required field.", true);
            if (this["MetricValue"] == System.DBNull.Value)
                RecordValidationError("Metric Value is a required field.", true);
            if (this["IsComparable"] == System.DBNull.Value)
                RecordValidationError("Is Comparable is a required field.", true);
            if (this["IsErrorOnCompare"] == System.DBNull.Value)
                RecordValidationError("Is Error On Compare is a required field.", true);
            if (this["IsWarnOnCompare"] == System.DBNull.Value)
                RecordValidationError("Is Warn On Compare is a required field.", true);

            return;
        }


    }
}
