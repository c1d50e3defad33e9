/*
 * Runs metric tests, stores their results, compares runs, and rebuilds tests from stored results.
 * A MetricTestBase subclass is constructed, which registers its reportable metric types with
 * MetricFactory; it is then initialized, executed, persisted and optionally compared with another
 * run. During a run, metrics are collected in ReportedMetrics and the header values are copied
 * into a MetricResultAggregation. MetricTestFactory builds tests from attributes on
 * MetricTestTypeEnum values, and MetricFactory rebuilds stored metrics from a lower-cased
 * assembly-file-plus-class key. Concrete pieces here include a SQL statement metric, a row count
 * metric, an enum test reading code or a database table, and a weekend maintenance task.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Data;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.NonVisual.Data.Utils
{
	#region MetricTestBase
	public abstract class MetricTestBase
	{
		#region ctor
		/// <summary>
		/// DoAddReportableMetrics is virtual and runs inside this base constructor, so an override
		/// runs before the derived constructor body and must not rely on fields set there.
		/// Registration follows it, so every type an override adds is known to MetricFactory before
		/// any restore looks it up.
		/// </summary>
		public MetricTestBase(MetricTestTypeEnum aMetricTestType)
		{
			_metricTestType = aMetricTestType;
			_reportedMetrics = new MetricCollection(this);
			DoAddReportableMetrics();
			RegisterMetricsWithFactory();
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Can be called only once per instance; a second call throws. The name given here is what
		/// DoGetTargetSourceName returns by default.
		/// </summary>
		public void InitializeBeforeExecution (string aTargetSourceName)
		{
			if(_isInitializedForExecution)
				throw new ApplicationException("This test is already initalized for execution.");

			_targetSourceName = aTargetSourceName;
			_isInitializedForExecution = true;
		}

		/// <summary>
		/// Switches the instance into persisted mode: the header properties below now read from the
		/// stored aggregation instead of the Do* virtuals. It also marks the test as executed, so
		/// Execute throws afterwards, and PersistResults throws too.
		/// </summary>
		public void InitializeFromPersistedResult (MetricResultAggregation aMetricResultAggregation)
		{
			_metricResultAggregation = aMetricResultAggregation;
			_isPersisted = true;
			_isExecuted = true;
		}

		#endregion


		#region Public Properties

		protected DatabaseSession MetricTestDatabaseSession
		{
			// Created lazily on first use, then shared by the results manager and any comparison
			// this test builds.
			get	{ return _metricResultAggregationsSession ?? (_metricResultAggregationsSession = MetricTestSupport.CreateMetricTestSession ());	}
		}

		public bool IsExecuted
		{
			get	{ return _isExecuted;	}
		}

		public bool IsFailed
		{
			// The setter always writes the run-time flag, even in persisted mode, where the getter
			// ignores that flag.
			get	{ return (_isPersisted ? _metricResultAggregation.IsFailed : _isFailed);	}
			set	{ _isFailed = value;	}
		}

		public string TestResultName
		{
			get	{ return (_isPersisted ? _metricResultAggregation.Name : DoGetTestResultName());	}
		}

		public object TargetObjectId
		{
			get	{ return _isPersisted ? _metricResultAggregation.TargetObjectId : DoGetTargetObjectId();	}
		}

		public string TargetSourceName
		{
			get	{ return (_isPersisted ? _metricResultAggregation.TargetSourceName : DoGetTargetSourceName());	}
		}

		public string TargetVersion
		{
			get	{ return _isPersisted ? _metricResultAggregation.TargetVersion : DoGetTargetVersion();	}
		}

		public int TestCount
		{
			get	{ return _isPersisted ? _metricResultAggregation.TestCount : DoGetTestCount();	}
		}

		public int TestFailedCount
		{
			get	{ return _isPersisted ? _metricResultAggregation.TestFailedCount : DoGetTestFailedCount();	}
		}

		public ArrayList ReportableMetricTypes
		{
			get	{ return _reportableMetricTypes;	}
		}

		public MetricCollection ReportedMetrics
		{
			get	{ return _reportedMetrics;	}
		}

		public MetricTestTypeEnum MetricTestType
		{
			get	{ return _metricTestType;	}
		}

		public MetricResultAggregation MetricResultAggregation
		{
			get	{ return _metricResultAggregation;	}
		}

		public string ResultsDirectory
		{
			get { return DoGetResultsDirectory();	}
		}

		/// <summary>
		/// When this test is a child of an aggregated test
		/// this will refer to the parent test that operates
		/// as the aggregator of tests will be nested in parent/child 
		/// these parent child tests.  When this value is null, this
		/// test is a root test.
		/// </summary>
		public MetricTestBase ParentMetricTest
		{
			get	{ return _parentMetricTest;	}
			set	{ _parentMetricTest = value;	}
		}
		#endregion
		
		#region Run Time Methods
		/// <summary>
		/// Runs a test once. Start and finish metrics are recorded around the run, and any
		/// exception from DoRunTest is stored as FailureDetail instead of propagating.
		/// DoBeforeRunTest sits outside the try, so its exceptions do propagate. The length metric
		/// is in seconds: a start of 10:00:00 and a finish of 10:00:02.5 gives 2.5.
		/// </summary>
		public MetricResultAggregation Execute()
		{
			if(_isExecuted)
				throw new ApplicationException("This test has already been executed.  Create a new test.");

			// Must come first, because the MetricResultAggregation property is null until this
			// assigns it, and the next line writes to it.
			CreateResultsContainer ();
			MetricResultAggregation.StartDateTime = DateTime.Now;
			ReportedMetrics.Add(new ExecutionStartMetric(MetricResultAggregation.StartDateTime));
			DoBeforeRunTest();
			try
			{
				DoRunTest ();
			}
			catch (Exception xe)
			{
				_isFailed = true;
				MetricResultAggregation.FailureDetail = xe.ToString();
			}
			MetricResultAggregation.FinishDateTime = DateTime.Now;
			ReportedMetrics.Add(new ExecutionFinishMetric(MetricResultAggregation.FinishDateTime));
			TimeSpan lExecutionLength = MetricResultAggregation.FinishDateTime - MetricResultAggregation.StartDateTime;
			ReportedMetrics.Add(new ExecutionLengthMetric(lExecutionLength.TotalSeconds));
			// Header values are copied while _isFailed still holds only the exception outcome, so
			// the stored IsFailed reflects whether DoRunTest threw.
			TransferHeaderDetailsToResults ();
			_isExecuted = true;
			// Recomputed from TestFailedCount after the copy. With the base count of 1 or 0 the
			// value is unchanged, but an override that counts failed sub-tests can turn it on.
			_isFailed = (this.TestFailedCount > 0);
			return MetricResultAggregation;
		}
		#endregion

		#region Private Supporting Methods
		private void RegisterMetricsWithFactory ()
		{
			foreach(Type lType in _reportableMetricTypes)
				MetricFactory.RegisterType(lType);
		}

		private void CreateResultsContainer ()
		{
			// A child test's result is added to its parent's ChildTests, so the parent must have
			// executed far enough to own an aggregation. A root test gets a blank entity from this
			// test's own session.
			if (ParentMetricTest != null)
				_metricResultAggregation =  (MetricResultAggregation) ParentMetricTest.MetricResultAggregation.ChildTests.AddNew();
			else
				_metricResultAggregation = (MetricResultAggregation) (new MetricResultAggregationManager(MetricTestDatabaseSession)).BlankEntity;
		}

		private void TransferHeaderDetailsToResults ()
		{
			_metricResultAggregation.MetricTestTypeCode = MetricTestType.ToString ();
			_metricResultAggregation.Name = this.TestResultName;
			_metricResultAggregation.TargetObjectId = this.TargetObjectId;
			_metricResultAggregation.TargetSourceName = this.TargetSourceName;
			_metricResultAggregation.TargetVersion = this.TargetVersion;
			_metricResultAggregation.TestCount = this.TestCount;
			_metricResultAggregation.TestFailedCount = this.TestFailedCount;
			_metricResultAggregation.IsFailed = this.IsFailed;
		}

		private MetricTestBase RootMetricTest
		{
			get	{ return ParentMetricTest != null ? ParentMetricTest : this;	}
		}
		#endregion

		#region Test Execution Virtual Methods

		protected virtual void DoBeforeRunTest ()
		{
		}

		protected virtual void DoRunTest ()
		{
		}

		/// <summary>
		/// Default of one test per instance, with a failed count of one when IsFailed is set and
		/// zero otherwise.
		/// </summary>
		protected virtual int DoGetTestCount ()
		{
			return 1;
		}

		protected virtual int DoGetTestFailedCount ()
		{
			return IsFailed ? 1 : 0;
		}

		protected virtual string DoGetTestResultName ()
		{
			// Reads the DescriptionAttribute on this test's enum value; a value without that
			// attribute makes the cast result null and the Description access throws.
			return ((DescriptionAttribute) AttributeSupport.GetAttributeFromEnumValue(this.MetricTestType, typeof(DescriptionAttribute))).Description;
		}

		protected virtual object DoGetTargetObjectId()
		{
			// DBNull.Value marks the absence of a target object in the stored row.
			return DBNull.Value;
		}

		protected virtual string DoGetTargetVersion ()
		{
			return GetType().Assembly.ImageRuntimeVersion;
		}

		protected virtual string DoGetTargetSourceName ()
		{
			return _targetSourceName;
		}

		/// <summary>
		/// Builds ResultsDirectory\Id\name, where name is the parent and child result names for a
		/// nested test. Example: parent "System Tests", child "Enum: Code", Id 42 gives
		/// ResultsDirectory\42\System Tests\Enum- Code after the replacements below.
		/// </summary>
		protected virtual string DoGetResultsDirectory ()
		{
			string result;
			if (ParentMetricTest != null)
				result = ParentMetricTest.TestResultName + @"\" + TestResultName;
			else
				result = TestResultName;
			char [] lInvalidChars = Path.GetInvalidPathChars ();
			char lChar;
			// The for-increment does the work: the body picks the next invalid character, and then
			// the increment replaces it with a space before i advances.
			for (int i = 0; i < lInvalidChars.Length; result = result.Replace (lChar, ' '),i++)
				lChar = lInvalidChars [i];

			// ":" and "*" are turned into "-" separately, because the invalid path character list
			// does not cover them.
			result =  string.Format (@"{0}\{1}\{2}", MetricTestSupport.ResultsDirectory, MetricResultAggregation.Id, result.Replace (":", "-").Replace ("*", "-"));
			return result;
		}

		protected virtual void DoAddReportableMetrics()
		{
			ReportableMetricTypes.Add(typeof(ExecutionStartMetric));
			ReportableMetricTypes.Add(typeof(ExecutionFinishMetric));
			ReportableMetricTypes.Add(typeof(ExecutionLengthMetric));
		}
		#endregion

		#region Persistence Methods
		/// <summary>
		/// Allowed once per instance, and never on a test restored from storage.
		/// </summary>
		public void PersistResults ()
		{
			if (_isPersisted)
				throw new ApplicationException ("Test results have already been persisted.");
			DoPersistResults();
		}

		/// <summary>
		/// Two saves in sequence. The first stores the header, and it happens before
		/// TransferMetricsToResults, whose directory path embeds the aggregation's Id. The second
		/// stores the metric rows added by that transfer. An error after either save throws with
		/// the entity set's error message, and _isPersisted stays false.
		/// </summary>
		protected virtual void DoPersistResults ()
		{
			MetricResultAggregation.EntitySet.PersistChanges();
			if (MetricResultAggregation.EntitySet.HasErrors)
				throw new ApplicationException (MetricResultAggregation.EntitySet.GetErrorsMessage());
			TransferMetricsToResults ();
			MetricResultAggregation.EntitySet.PersistChanges();
			if (MetricResultAggregation.EntitySet.HasErrors)
				throw new ApplicationException (MetricResultAggregation.EntitySet.GetErrorsMessage());
			_isPersisted = true;
		}

		/// <summary>
		/// Each metric first writes its own details, which may set MetricStringValue, for example
		/// to a file path. Only then are its name, value and type identity copied into a new stored
		/// row, and that identity is what restore later uses to look up MetricFactory.
		/// </summary>
		private void TransferMetricsToResults()
		{
			this.IntializeResultsDirectory ();
			MetricResult lResultMetric;
			foreach (MetricBase lMetric in ReportedMetrics)
			{
				lMetric.PersistDetails();
				lResultMetric = (MetricResult) MetricResultAggregation.Metrics.AddNew();
				lResultMetric.Name = lMetric.Name;
				lResultMetric.MetricValue = lMetric.MetricStringValue;
				lResultMetric.AssemblyPartialFileName = lMetric.AssemblyPartialFileName;
				lResultMetric.FullyQualifiedClassName = lMetric.FullyQualifiedClassName;
				lResultMetric.IsComparable = lMetric.IsComparable;
			}
		}

		protected virtual void IntializeResultsDirectory()
		{
			if (!Directory.Exists(this.ResultsDirectory))
				Directory.CreateDirectory(this.ResultsDirectory);
		}
		#endregion

		#region Comparison Methods
		/// <summary>
		/// Builds a comparison in this test's session, fills it through the virtual
		/// DoFillComparison, and saves it; an error after the save throws with the error text.
		/// </summary>
		public MetricResultAggregationComparison GetComparison (MetricTestBase aMetricTest)
		{
			MetricResultAggregationComparison lComparison = (MetricResultAggregationComparison) (new MetricResultAggregationComparisonManager(this.MetricTestDatabaseSession)).BlankEntity;
			DoFillComparison(lComparison, aMetricTest);
			lComparison.EntitySet.PersistChanges();
			if (lComparison.HasErrors)
				throw new ApplicationException (string.Format("Error persisting comparison results.{0}{0}Error: {1}", Environment.NewLine, lComparison.GetErrorsMessage()));
			return lComparison;
		}

		protected virtual void DoFillComparison (MetricResultAggregationComparison aComparison, MetricTestBase aMetricTest) 
		{
			DoComparison(aComparison, this, aMetricTest);
		}

		/// <summary>
		/// Matches metrics by type and name. Every comparable metric of the first test gets a row,
		/// paired with a match from the second test or with null. The second loop then adds rows
		/// for comparable metrics of the second test that were never matched. Example: first {A,
		/// B}, second {B, C} gives rows A-null, B-B and null-C. If either test is null, only the
		/// ids that exist are set, along with a comment, and no rows are made.
		/// </summary>
		protected static void DoComparison (MetricResultAggregationComparison aComparison, MetricTestBase aMetricTest1, MetricTestBase aMetricTest2)
		{
			ArrayList lMetricsDone = new ArrayList();
			if (aMetricTest1 != null)
				aComparison.MetricTestResultId1 = aMetricTest1.MetricResultAggregation.Id;
			if (aMetricTest2 != null)
				aComparison.MetricTestResultId2 = aMetricTest2.MetricResultAggregation.Id;
			if (aMetricTest1 == null || aMetricTest2 == null)
			{
				aComparison.Comment = "Corresponding test not found.";
				return;
			}
			MetricBase lMetric, lCompareToMetric;
			foreach (object lObject in aMetricTest1.ReportedMetrics)
			{
				lMetric = (MetricBase) lObject;
				if (lMetric.ComparisonSignal != ComparisonSignalEnum.SkipComparison)
				{
					lMetricsDone.Add(lMetric);
					lCompareToMetric = aMetricTest2.ReportedMetrics [lMetric.GetType (), lMetric.MetricResult.Name];
					CompareMetric(aComparison, lMetric, lCompareToMetric);
					if (lCompareToMetric != null)
						lMetricsDone.Add(lCompareToMetric);
				}
			}
			foreach (object lObject in aMetricTest2.ReportedMetrics)
			{
				lMetric = (MetricBase) lObject;
				if (lMetric.ComparisonSignal != ComparisonSignalEnum.SkipComparison && !lMetricsDone.Contains(lMetric))
					CompareMetric(aComparison, null, lMetric);
			}
		}

		/// <summary>
		/// Missing partners count as different. A CompareTo exception also counts as different, and
		/// its message is kept. Warning and error are set only when the rows differ and the
		/// metric's signal asks for them. When both metrics exist, the second one's signal is
		/// applied last and decides. The aggregate flags are only ever set to true, so one flagged
		/// row marks the whole comparison.
		/// </summary>
		private static void CompareMetric (MetricResultAggregationComparison aComparison, MetricBase aMetric, MetricBase aCompareToMetric)
		{
			MetricResultComparison lComparison = (MetricResultComparison) aComparison.MetricComparisons.AddNew();
			if (aMetric == null || aCompareToMetric == null)
			{
				lComparison.IsDifferent = true;
				aComparison.Comment = "Corresponding metric not found.";
			}
			else
			{
				try 
				{
					lComparison.IsDifferent = (aMetric.CompareTo (aCompareToMetric) != 0);
				} 
				catch (Exception xe)
				{
					lComparison.IsDifferent = true;
					lComparison.Comment = xe.Message;
				}
			}
			if (aMetric != null)
			{
				lComparison.MetricTestResultMetricId1 = aMetric.MetricResult.Id;
				lComparison.IsWarning = aMetric.ComparisonSignal == ComparisonSignalEnum.Warn ? lComparison.IsDifferent : false;
				lComparison.IsError = aMetric.ComparisonSignal == ComparisonSignalEnum.Error ? lComparison.IsDifferent : false;
			}
			if (aCompareToMetric != null)
			{
				lComparison.MetricTestResultMetricId2 = aCompareToMetric.MetricResult.Id;
				lComparison.IsWarning = aCompareToMetric.ComparisonSignal == ComparisonSignalEnum.Warn ? lComparison.IsDifferent : false;
				lComparison.IsError = aCompareToMetric.ComparisonSignal == ComparisonSignalEnum.Error ? lComparison.IsDifferent : false;
			}
			if (lComparison.IsError)
				aComparison.IsError = lComparison.IsError;
			if (lComparison.IsWarning)
				aComparison.IsWarning = lComparison.IsWarning;
		}
		#endregion

		#region Restore From Persistent Storage
		/// <summary>
		/// Rebuilds a test tree from stored results. The test type comes from the stored type code
		/// parsed back into the enum, and each metric is recreated through MetricFactory, so its
		/// type must already be registered, for example by constructing a test of that kind.
		/// </summary>
		public static MetricTestBase RestoreFromMetricTestResult (MetricResultAggregation aMetricResultAggregation)
		{
			return DoRestoreFromMetricTestResult (aMetricResultAggregation, null);
		}

		private static MetricTestBase DoRestoreFromMetricTestResult (MetricResultAggregation aMetricResultAggregation, MetricTestBase aParentTest)
		{
			MetricTestBase lTest;
			MetricTestTypeEnum lTestTypeEnum = (MetricTestTypeEnum) Enum.Parse(typeof(MetricTestTypeEnum), aMetricResultAggregation.MetricTestTypeCode);
			lTest = MetricTestFactory.CreateObject(lTestTypeEnum);
			// Called before metrics are added, so the header properties of the restored test read
			// from storage.
			lTest.InitializeFromPersistedResult (aMetricResultAggregation);
			
			MetricResult lMetricResult;
			MetricBase lMetric;
			foreach (object lObject in aMetricResultAggregation.Metrics)
			{
				lMetricResult = (MetricResult) lObject;
				lMetric = (MetricBase) MetricFactory.CreateObject (lMetricResult.AssemblyPartialFileName, lMetricResult.FullyQualifiedClassName);
				lMetric.InitializeFromPersistedMetric (lMetricResult);
				lTest.ReportedMetrics.Add (lMetric);
			}

			MetricResultAggregation lSubAggregation;
			// Stored children require the restored test to be a MetricTestAggregator; for any
			// other type this cast throws an InvalidCastException.
			foreach (object lObject in aMetricResultAggregation.ChildTests)
			{
				lSubAggregation = (MetricResultAggregation) lObject;
				((MetricTestAggregator) lTest).Add (RestoreFromMetricTestResult(lSubAggregation));
			}
			return lTest;
		}

		#endregion

		#region Private & Protected Variable
		private bool _isPersisted;
		private bool _isExecuted;
		private bool _isInitializedForExecution;
		private bool _isFailed;
		/// <summary>
		/// Filled by DoAddReportableMetrics during construction and then registered with
		/// MetricFactory.
		/// </summary>
		private readonly ArrayList _reportableMetricTypes = new ArrayList();
		private MetricTestTypeEnum _metricTestType;
		/// <summary>
		/// The results of this run of the test.  When a test is created, this is empty.
		/// If it belongs to a child aggregated test then a new empty one is created via the 
		/// parent metric test's aggregated collection.  When a test is meant to be compared
		/// with another run, this is retrieved from the database.
		/// </summary>
		private MetricResultAggregation  _metricResultAggregation;
		private MetricTestBase _parentMetricTest;
		private DatabaseSession _metricResultAggregationsSession;
		private MetricCollection _reportedMetrics;
		private string _targetSourceName;
		#endregion

	}
	#endregion

    #region SqlStatementMetric
	public class SqlStatementMetric : MetricBase
	{
		#region ctor
		public SqlStatementMetric ()
		{
		}

		/// <summary>
		/// The statement is passed to the base and also kept here so PersistDetails can write it
		/// out.
		/// </summary>
		public SqlStatementMetric (string aSqlStatement) : base (aSqlStatement)
		{
			_sqlStatement = aSqlStatement;
		}

		public override string Name
		{
			get { return "Sql Statement"; }
		}

		public override ComparisonSignalEnum ComparisonSignal
		{
			get { return ComparisonSignalEnum.Warn; }
		}
		/// <summary>
		/// Writes the statement to a results file with a "sql" extension and stores that file's
		/// path as MetricStringValue. As a result, the persisted value and later comparisons refer
		/// to the file, not the text.
		/// </summary>
		public override void PersistDetails ()
		{
			string lFileFullPath = MetricStringValue = GetResultsFileName("sql");
            using(StreamWriter  lStreamWriter = File.CreateText(lFileFullPath))
            {
                lStreamWriter.Write(_sqlStatement);
            }
		}

		/// <summary>
		/// Compares the contents of the two files named by MetricStringValue, not the paths. A
		/// nonzero result marks the pair as different with a warning signal. A missing file throws,
		/// and CompareMetric catches and records that.
		/// </summary>
		public override int CompareTo (MetricBase aMetric)
		{
			string lFile1;
			using (StreamReader lReader1 = File.OpenText(MetricStringValue))
			{
				lFile1 = lReader1.ReadToEnd();
			}
			string lFile2;
			using (StreamReader lReader2 = File.OpenText(aMetric.MetricStringValue))
			{
				lFile2 = lReader2.ReadToEnd();
			}
			return lFile1.CompareTo(lFile2);
		}

		/// <summary>
		/// Opens the given value, a file path for this metric, in notepad without waiting for it.
		/// </summary>
		public override void ShowInExternalEditor (string aMetricValue)
		{
			ProcessLauncher.RunAsynchronously(null, "notepad", aMetricValue);
		}
		#endregion

		#region Private Variable
		private string _sqlStatement;
		#endregion
	}
    #endregion

    #region DataTableRowCountMetric
	public class DataTableRowCountMetric : MetricBase
	{
		#region ctor
        public DataTableRowCountMetric()
        {
        }

		public DataTableRowCountMetric (int aColumnCount) : base (aColumnCount)
		{
		}

		public override string Name
		{
			get { return "DataTable Row Count"; }
		}

		/// <summary>
		/// Any difference in row count is flagged as an error, not a warning, in a comparison.
		/// </summary>
		public override ComparisonSignalEnum ComparisonSignal
		{
			get { return ComparisonSignalEnum.Error; }
		}
		#endregion
	}
    #endregion

    #region TaskApplicationMaintenanceWeekend
	public class TaskApplicationMaintenanceWeekend : TaskApplicationMaintenanceBase
	{
		public static readonly Guid TaskGuid = new Guid("{88AE025E-7809-404d-8BE4-63DE4AD36217}");

		public override Guid Guid
		{
			get { return TaskGuid; }
		}

		public override string Name
		{
			get { return "Application Maintenance (Weekend)"; }
		}

		public override int EstimatedCompletionTimeSeconds
		{
			// Estimate of one hour.
			get { return 3600; }
		}

		/// <summary>
		/// Steps run in this order: integrity check, index rebuild, shrink of all parts, then a
		/// second index rebuild after the shrink. The execution steps of each task are recorded as
		/// it finishes.
		/// </summary>
		protected override void PerformDatabaseMaintenanceOnServer (
			string aServerName, 
			string aDatabaseName,
			DatabaseType aDatabaseType)
		{
			RecordExecutionSteps(new TaskCheckDatabaseIntegrity().Execute(aServerName, aDatabaseName).ExecutionSteps);
			RecordExecutionSteps(new TaskPerformIndexMaintenance().Execute (aServerName, aDatabaseName, aDatabaseType, IndexMaintenanceOption.Rebuild).ExecutionSteps);
			RecordExecutionSteps(new TaskShrinkDatabase().Execute (aServerName, aDatabaseName, aDatabaseType, ShrinkDatabaseOptions.All).ExecutionSteps);
			RecordExecutionSteps(new TaskPerformIndexMaintenance().Execute (aServerName, aDatabaseName, aDatabaseType, IndexMaintenanceOption.Rebuild).ExecutionSteps);
		}
	}
	#endregion
	
    #region MetricTestFactory
	public class MetricTestFactory
	{
		#region ctor
		private MetricTestFactory()
		{
		}
		#endregion

		/// <summary>
		/// The enum value's TestTypeDefinitionAttribute names the assembly file and class to
		/// instantiate. The enum value is passed as the only constructor argument, so the class
		/// needs a constructor taking MetricTestTypeEnum.
		/// </summary>
		public static MetricTestBase CreateObject (MetricTestTypeEnum aTestType)
		{
			TestTypeDefinitionAttribute lObject = (TestTypeDefinitionAttribute) AttributeSupport.GetAttributeFromEnumValue(aTestType, typeof (TestTypeDefinitionAttribute));
			if (lObject != null)
				return (MetricTestBase) QualaLin.NonVisual.Support.Utils.CreateInstance(lObject.AssemblyPartialFileName, lObject.FullyQualifiedClassName, new object[]{aTestType});
			else
				throw new ApplicationException (string.Format("Metic test type definition not found on enumeration value '{0}'.", aTestType.ToString())); 
		}

		#region System Test Methods
		/// <summary>
		/// Returns a root aggregator holding the tests for each requested type, in the order given;
		/// an empty array gives an empty aggregator.
		/// </summary>
		public static MetricTestAggregator CreateSystemTest (MetricTestTypeEnum [] aSystemTestEnums)
		{
			MetricTestAggregator lAggregator = new MetricTestAggregator (MetricTestTypeEnum.SystemTestAggregator);
			foreach (MetricTestTypeEnum lTestTypeEnum in aSystemTestEnums)
				AddSystemTests (lAggregator, lTestTypeEnum);
			return lAggregator;
		}

		private static void AddSystemTests (MetricTestAggregator aAggregator, MetricTestTypeEnum aTestTypeEnum)
		{
			switch (aTestTypeEnum)
			{
				case MetricTestTypeEnum.EnumMetricTestAggregator:
					// Two aggregators are added for this one value, one reading enums from code
					// and one from the database, so a system test compares both sources.
					EnumMetricTestAggregator lTest = (EnumMetricTestAggregator) CreateObject (MetricTestTypeEnum.EnumMetricTestAggregator);
					lTest.InitializeBeforeExecution(EnumMetricTest.EnumMetricSourceEnum.Code);
					aAggregator.Add(lTest);
					lTest = (EnumMetricTestAggregator) CreateObject (MetricTestTypeEnum.EnumMetricTestAggregator);
					lTest.InitializeBeforeExecution(EnumMetricTest.EnumMetricSourceEnum.Database);
					aAggregator.Add(lTest);
					break;
				// Only EnumMetricTestAggregator is handled. Any other value throws.
				default:
					throw new ApplicationException (string.Format("Unhandled system test type [{0}].", aTestTypeEnum));
			}
		}
		#endregion
	}
	#endregion
	
    #region EnumMetricTest
    public class EnumMetricTest : MetricTestBase
	{
		#region ctor
		public EnumMetricTest (MetricTestTypeEnum aMetricTestType) : base (aMetricTestType)
		{
		}
		
		/// <summary>
		/// Must be called before Execute. The source detail name, built from _source and _enumType,
		/// becomes the target source name, so both fields are set before that call.
		/// </summary>
		public void Initialize (EnumMetricSourceEnum aSource, Type aEnumType)
		{
			_source = aSource;
			_enumType = aEnumType;
			InitializeBeforeExecution (GetSourceDetailedName());
		}

		protected override void DoAddReportableMetrics()
		{
			base.DoAddReportableMetrics ();
			ReportableMetricTypes.Add(typeof(EnumValueMetric));
		}

		protected override object DoGetTargetObjectId()
		{
			// The enum's full type name identifies the target, so results for the same enum can be
			// matched across runs.
			return _enumType.FullName;
		}

		#endregion
        #region Test Execution Virtual Methods

        protected override void DoRunTest()
		{
			switch (_source)
			{
				case EnumMetricSourceEnum.Code:
					CreateMetricsForCode();
					break;
				case EnumMetricSourceEnum.Database:
					CreateMetricsForDatabase();
					break;
				default:
					throw new ApplicationException(string.Format("Unhandled source type {0}", _source));
			}
		}
		#endregion

		#region Private Support
		private string GetSourceDetailedName()
		{
			switch (_source)
			{
				case EnumMetricSourceEnum.Code:
					return _source.ToString();
				case EnumMetricSourceEnum.Database:
					// Example: data source "srv" with database "Db" and table "Colors" gives
					// "srv.Db.Colors". A type without the synchronization attribute makes lAttr
					// null and throws here.
					ConnectionStringParser lParser = new ConnectionStringParser (DbAccessFactory.GetConnectionString());
					EnumDatabaseSynchronizationAttribute lAttr = this.GetSynchronizationAttribute(_enumType);
					return lParser["data source"] + "." + lAttr.DatabaseName + "." + lAttr.TableName;
				default:
					throw new ApplicationException(string.Format("Unhandled source type {0}", _source));
			}
		}

		private void CreateMetricsForCode()
		{
			// One metric per declared name, pairing its human-readable form with its integer
			// value. Aliased names sharing a value each produce their own metric.
			string [] lNames = Enum.GetNames(_enumType);
			foreach (string lName in lNames)
				ReportedMetrics.Add(new EnumValueMetric(EnumSupport.ConvertEnumToHumanReadable ((Enum) Enum.Parse (_enumType, lName)), (int) Enum.Parse(_enumType, lName)));
		}

		private void CreateMetricsForDatabase()
		{
            using(DbAccessBase lDbAccess = DbAccessFactory.CreateDbAccessObject())
            {
                EnumDatabaseSynchronizationAttribute lAttr = this.GetSynchronizationAttribute(_enumType);
                // The database and table names come from the attribute and are placed inside
                // brackets in a three-part name that skips the schema.
                string lSql = String.Format("SELECT * FROM [{0}]..[{1}]", lAttr.DatabaseName, lAttr.TableName);
                DataTable lTable = lDbAccess.ExecuteDataSet(CommandType.Text, lSql).Tables[0];
                // Each row needs "Name" and "Id" columns. The Id is converted to int so it can be
                // compared with the code values.
                foreach (DataRow lRow in lTable.Rows)
                    ReportedMetrics.Add(new EnumValueMetric(lRow["Name"].ToString(), Convert.ToInt32(lRow["Id"])));
            }
		}

		private EnumDatabaseSynchronizationAttribute GetSynchronizationAttribute (Type aType)
		{
			return (EnumDatabaseSynchronizationAttribute) AttributeSupport.GetAttributeFromType(aType, typeof(EnumDatabaseSynchronizationAttribute));
		}
		#endregion
	
		#region Public Types
		public enum EnumMetricSourceEnum
		{
			Code,
			Database,
		}
		#endregion
		
        #region Private Variable
		private Type _enumType;
		private EnumMetricSourceEnum _source;
		#endregion
	}
	#endregion

	#region MetricFactory
	public class MetricFactory
	{
		#region ctor
		private MetricFactory()
		{
		}
		#endregion
		
		/// <summary>
		/// Registering the same assembly file and class twice is ignored, so every test constructor
		/// can register its types again without error.
		/// </summary>
		public static void RegisterType (Type aType)
		{
			string lKey = GetHashCode(Path.GetFileName(aType.Assembly.CodeBase), aType.FullName);
			if (_types [lKey] == null)
				_types.Add(lKey, aType);
		}

		/// <summary>
		/// The key is built the same way as in RegisterType, so the stored assembly file name must
		/// match the file name of the registered type's CodeBase, ignoring case.
		/// </summary>
		public static MetricBase CreateObject(string aAssemblyPartialFileName, string aFullyQualifiedClassName)
		{
			string lHashKey = GetHashCode(aAssemblyPartialFileName, aFullyQualifiedClassName);
			Type lType = (Type) _types [lHashKey];
			if (lType != null)
				return (MetricBase) QualaLin.NonVisual.Support.Utils.CreateInstance(lType);
			else
				throw new ApplicationException (string.Format("Metric type '{0}' is not registered with the metrics factory.", aFullyQualifiedClassName));
		}

		private static string GetHashCode (string aAssemblyPartialFileName, string aFullyQualifiedClassName)
		{
			// The lower-cased concatenation of file name and class name; for example,
			// "Metrics.dll" and "N.SqlStatementMetric" give "metrics.dlln.sqlstatementmetric".
			return (aAssemblyPartialFileName + aFullyQualifiedClassName).ToLower();
		}

		/// <summary>
		/// Shared by all callers for the process lifetime. Hashtable returns null for a missing
		/// key, which is the case both methods test for.
		/// </summary>
		private static readonly Hashtable _types = new Hashtable();
	}
	#endregion
}
