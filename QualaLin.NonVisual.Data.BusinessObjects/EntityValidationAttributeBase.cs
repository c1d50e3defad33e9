/*
 * Supplies the shared settings and helpers for validation attributes: an optional error message, a
 * Where filter and a stop-on-first-error flag, plus routines that turn a comma- or
 * semicolon-separated field list into DataColumns of a table and compare two rows over those
 * columns. Concrete attributes derive from the entity-level base and implement Validate against an
 * EntitySet.
 */
using System;
using System.Data;
using System.Collections;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects {
    public abstract class ValidationAttributeBase : Attribute {
        private string _where;
        private string _errorMessage;
        private bool _isStopOnFirstError;

        public string ErrorMessage {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public bool IsStopOnFirstError {
            get { return _isStopOnFirstError; }
            set { _isStopOnFirstError = value; }
        }

        public string Where {
            get { return _where; }
            set { _where = value; }
        }

        /// <summary>
        /// Strings and DateTime values are wrapped in single quotes and anything else is left bare,
        /// so "abc" becomes 'abc' and 5 stays 5.
        /// </summary>
        protected string FormatValue(object aValue) {
            string delimiter = string.Empty;
            if (aValue is string || aValue is DateTime) delimiter = "'";
            return string.Format("{0}{1}{0}", delimiter, aValue);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public abstract class EntityValidationAttributeBase : ValidationAttributeBase
    {
        public abstract bool Validate(EntitySet aEntitySet);

        /// <summary>
        /// Returns false when either row is null; otherwise true only if every listed column's
        /// value Equals in both rows, so an empty column array counts as a match.
        /// </summary>
        protected bool IsRowsMatch(DataColumn[] aColumns, DataRowView aRow1, DataRowView aRow2) {
            if (aRow1 == null || aRow2 == null)
                return false;

            foreach(DataColumn column in aColumns) {
                if (!aRow1.Row[ column].Equals(aRow2.Row[ column]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A null field list yields an empty column array rather than an exception.
        /// </summary>
        protected DataColumn[] GetColumnsFromFieldList(string aFieldList, DataTable aTable) {
            if (aFieldList == null)
                return new DataColumn[] {};
            else
                return GetColumnsFromStringCollection(ParseFieldNames(aFieldList), aTable);
        }

        protected DataColumn[] GetColumnsFromStringCollection(IList aFieldNames, DataTable aTable) {
            DataColumn[] columns = new DataColumn[ aFieldNames.Count];

            for(int i = 0; i < aFieldNames.Count; ++i) {
                columns[ i] = aTable.Columns[ (string)aFieldNames[ i]];
                if (columns[ i] == null)
                    throw new ApplicationException(string.Format("Column [{0}] not found in DataTable.", aFieldNames[ i]));
            }
            return columns;
        }

        /// <summary>
        /// Splits on both separators and trims each name, so "Id; Name" gives "Id" and "Name";
        /// empty entries from doubled separators are kept.
        /// </summary>
        protected string[] ParseFieldNames(string aFieldList) {
            string[] fieldNames = aFieldList.Split(',', ';');
            for(int i = 0; i < fieldNames.Length; ++i) fieldNames[ i] = fieldNames[ i].Trim();
            return fieldNames;
        }
    }
}
