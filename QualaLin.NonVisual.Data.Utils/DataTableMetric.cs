using System;
using System.Data;
using System.IO;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// DataTableMetric encapsulates a data table.
    /// </summary>
    public class DataTableMetric : MetricBase
    {
        /// <summary>
        /// Kept so PersistDetails can write the table later. It is null after the no-argument
        /// constructor, and PersistDetails would then fail.
        /// </summary>
        private DataTable _dataTable;

        #region Constructors

        /// <summary>
        /// This no-arg constructor is provided as a convenience in
        /// order to allow instance from CreateInstance.
        /// </summary>
        public DataTableMetric() {}


        /// <summary>
        /// DataTableMetric constructor takes a DataTable that
        /// identifies the reportable metrics and their results! 
        /// </summary>
        /// <param name="aDataTable"></param>
        public DataTableMetric(DataTable aDataTable) : base(aDataTable)
        {
            _dataTable = aDataTable;
        }

        #endregion Constructors


        /// <summary>
        /// Convenience property gets the Name of the metric. 
        /// </summary>
        public override string Name
        {
            get
            {
                return "Data Table";
            }
        }


        /// <summary>
        /// Overridden property ComparisonSignal returns one of CompareSignalEnum
        /// indicating how to signal this metric when compared to historical values.
        /// </summary>
        public override ComparisonSignalEnum ComparisonSignal
        {
            // A difference from history raises a warning rather than a failure.
            get{ return ComparisonSignalEnum.Warn; }
        }


        /// <summary>
        /// Overridden method PersistDetails performs work required to store the details of
        /// the table on disk.
        /// </summary>
        public override void PersistDetails()
        {
            // Use this filename for history
            string filename = MetricStringValue = GetResultsFileName("xml");

            // The stored file path is also the metric's value. CompareTo reads the files back
            // through MetricStringValue.
            DataSet dataSet;

            // If the table has a dataset, serialize the entire set; otherwise create one on the fly for the table.
            if (_dataTable.DataSet != null) dataSet = _dataTable.DataSet;
            else
            {
                // This branch runs only when the table belongs to no DataSet. Adding it here
                // attaches it to this new set, so the table then belongs to this set.
                dataSet = new DataSet();
                dataSet.Tables.Add(_dataTable);
            }

            // Write out the schema and data for the serialized dataset
            dataSet.WriteXml(filename, XmlWriteMode.WriteSchema);
        }


        /// <summary>
        /// Overridden method CompareTo compares this DataTableMetric to the one given
        /// to determine if they are different. If different, we want to send a notification
        /// to the system administrator about it.
        /// 
        /// We must get the DataTables from the file system.
        /// </summary>
        /// <param name="aMetric">MetricBase instance to compare to.</param>
        /// <returns>0 if the xml is equal; less than 0 if the value is less than the given, greater than 0 if the value is greater than the given.</returns>
        public override int CompareTo(MetricBase aMetric)
        {
            // The comparison is ordinal on the raw XML text, so any change at all, including row
            // order or the written schema, counts as different.
            string thisMetricXml;
            string thatMetricXml;

            // First go get the xml metricss
            using (StreamReader streamReader = File.OpenText(MetricStringValue))
            {
                thisMetricXml = streamReader.ReadToEnd();
            }

            // First go get the xml metric
            using (StreamReader streamReader = File.OpenText(aMetric.MetricStringValue))
            {
                thatMetricXml = streamReader.ReadToEnd();
            }

            return thisMetricXml.CompareTo(thatMetricXml);
        }


        /// <summary>
        /// Overridden method ShowInExternalEditor, provides implementation
        /// for viewing the metric stored in an XML file in Notepad. We do
        /// this in order to compare versions of the XML files to see where
        /// the differences lie.
        /// </summary>
        /// <param name="aMetricValue">Path to the XML file contaning the metric.</param>
        public override void ShowInExternalEditor(string aMetricValue)
        {
            // Opens the file asynchronously in Notepad and returns without waiting for it to
            // close.
            ProcessLauncher.RunAsynchronously(null, "notepad", aMetricValue);
        }
    }
}
