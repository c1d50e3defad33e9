/*
 * Abstract base for metrics whose value comes from one of two places: a live value given to the
 * constructor or set through MetricStringValue, or a stored MetricResult attached by
 * InitializeFromPersistedMetric. IsExecuted chooses which source MetricStringValue reads.
 * Subclasses supply the Name and may change how comparison and persistence work. A parent metric
 * test supplies the directory used to build result file names.
 */
using System;
using System.IO;

using QualaLin.BusinessObjects.General;

namespace QualaLin.NonVisual.Data.Utils
{
    public abstract class MetricBase
    {
        private bool _isExecuted;
        private object _metricObjectValue;
        private string _metricStringValue;
        private MetricResult _metricResult;
        private MetricTestBase _parentMetricTest;

        public abstract string Name { get; }

        public MetricBase()
        {
        }

        public MetricBase(object aValue)
        {
            _metricObjectValue = aValue;
            // Calling ToString on a null value throws, so this constructor needs a non-null value.
            _metricStringValue = aValue.ToString();
        }

        public void InitializeFromPersistedMetric(MetricResult aMetric)
        {
            _metricResult = aMetric;
            _isExecuted = true;
        }

        public bool IsExecuted
        {
            get { return _isExecuted; }
            set { _isExecuted = value; }
        }

        internal MetricTestBase ParentMetricTest
        {
            get { return _parentMetricTest; }
            set { _parentMetricTest = value; }
        }

        public MetricResult MetricResult
        {
            get { return _metricResult; }
        }

        public virtual ComparisonSignalEnum ComparisonSignal
        {
            get { return ComparisonSignalEnum.SkipComparison; }
        }

        public string MetricStringValue
        {
            // While IsExecuted is true, a value given to the setter is stored but not returned,
            // because reads come from the persisted MetricResult.
            get { return (IsExecuted ? MetricResult.MetricValue : _metricStringValue); }
            set { _metricStringValue = value; }
        }

        public string AssemblyPartialFileName
        {
            get { return Path.GetFileName(this.GetType().Assembly.CodeBase); }
        }

        public string FullyQualifiedClassName
        {
            get { return GetType().FullName; }
        }

        public string ResultsDirectory
        {
            get { return _parentMetricTest.ResultsDirectory; }
        }

        public bool IsComparable
        {
            get { return !(ComparisonSignal == ComparisonSignalEnum.SkipComparison); }
        }

        protected string GetResultsFileName(string aFileExtension)
        {
            // For example, ResultsDirectory C:\Results, Name Amount and extension xml give
            // C:\Results\Amount.xml.
            return String.Format(@"{0}\{1}.{2}", ResultsDirectory, Name, aFileExtension);
        }

        public virtual void PersistDetails()
        {
        }

        public virtual int CompareTo(MetricBase aMetric)
        {
            // The default compares the two persisted values as strings, so both metrics need a
            // MetricResult.
            return MetricResult.MetricValue.CompareTo(aMetric.MetricResult.MetricValue);
        }

        public virtual void ShowInExternalEditor(string aMetricValue)
        {
        }
    }
}
