/*
 * Groups child metric tests into a tree and treats the group as one test. Each child added gets
 * this aggregator as its parent. Running, persisting and counting all go through the children in
 * the order they were added. Comparing two aggregators pairs their children by test type and
 * target id. Child comparisons with no counterpart on either side still get an entry, and any
 * child's error or warning flag raises the same flag on the group's comparison.
 */
using System;
using System.Collections;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;
namespace QualaLin.NonVisual.Data.Utils
{
	public class MetricTestAggregator : MetricTestBase, IEnumerable
	{
		#region - - - - - Fields - - - - -
		private ArrayList _MetricTests=new ArrayList();
		#endregion

		#region - - - - - Constructors - - - - -
		public MetricTestAggregator(MetricTestTypeEnum aMetricTestType):base(aMetricTestType)
		{
		}
		#endregion

		#region - - - - - Load/Save - - - - -
		#region - - - - - Properties - - - - -
		/// <summary>
		/// Linear search that returns the first child whose target id and test type both match, or
		/// null if none does.
		/// </summary>
		public MetricTestBase this[MetricTestTypeEnum aMetricTestType, object aTestTargetId]
		{
			get
			{
				foreach(MetricTestBase lMetricTest in _MetricTests)
					if (lMetricTest.TargetObjectId.Equals(aTestTargetId) && lMetricTest.MetricTestType == aMetricTestType)
						return lMetricTest;
				return null;
			}
		}
		
		public MetricTestBase this[int aIndex]
		{
			get
			{
				return (MetricTestBase) _MetricTests[aIndex];
			}
		}

		#endregion

		#region - - - - - Methods - - - - -
		public void Add(MetricTestBase aMetricTest)
		{
			DoAdd(aMetricTest);
		}

		public void Add(MetricTestBase[] aMetricTests)
		{
			foreach(MetricTestBase lMetricTest in aMetricTests)
				DoAdd(lMetricTest);
		}

		/// <summary>
		/// Setting the parent first lets the child build its results directory under this one.
		/// Duplicates are not checked, so the same test can be added twice.
		/// </summary>
		private void DoAdd(MetricTestBase aMetricTest)
		{
			aMetricTest.ParentMetricTest=this;
			_MetricTests.Add(aMetricTest);
		}
		#endregion
		#endregion

		#region - - - - - Execution/History Tracking - - - - -
		#region - - - - - Properties - - - - -
		public int	ChildTestCount
		{
			get
			{
				return _MetricTests.Count;
			}
		}
		#endregion
		#endregion

		#region - - - - - Base overrides - - - - -
		/// <summary>
		/// Children run one after another. The group is marked failed when TestFailedCount is above
		/// zero.
		/// </summary>
		protected override void DoRunTest()
		{
			foreach(MetricTestBase lMetricTest in _MetricTests)
				lMetricTest.Execute();
			IsFailed=TestFailedCount>0;
		}

		/// <summary>
		/// This aggregator's own results are persisted before any child's.
		/// </summary>
		protected override void DoPersistResults()
		{
			base.DoPersistResults();
			foreach(MetricTestBase lMetricTest in _MetricTests)
				lMetricTest.PersistResults();

		}

		/// <summary>
		/// Sums the children's counts, so children reporting 3 and 2 give 5; with no children the
		/// result is 0.
		/// </summary>
		protected override int DoGetTestCount()
		{
			int lTestCount=0;
			foreach(MetricTestBase lMetricTest in _MetricTests)
				lTestCount+=lMetricTest.TestCount;
			return lTestCount;
		}

		protected override int DoGetTestFailedCount()
		{
			int lFailureCount=0;
			foreach(MetricTestBase lMetricTest in _MetricTests)
				lFailureCount+=lMetricTest.TestFailedCount;
			return lFailureCount;
		}

		/// <summary>
		/// Builds one child comparison per pairing: first each of this aggregator's children, then
		/// any children of the other aggregator left unmatched.
		/// </summary>
		protected override void DoFillComparison(MetricResultAggregationComparison aComparison, MetricTestBase aCompareToAggregator)
		{
			base.DoFillComparison (aComparison, aCompareToAggregator);
			ArrayList lCompletedComparisons=new ArrayList();

			//	Do all child test comparisons
			foreach(MetricTestBase lChildTest in _MetricTests)
			{
				MetricResultAggregationComparison lComparison =(MetricResultAggregationComparison) aComparison.ChildComparisons.AddNew();
				lCompletedComparisons.Add(lChildTest);
				// The cast throws if the other test is not an aggregator. A null result means no
				// child there has the same type and target, and the comparison is made against
				// null.
				MetricTestBase lCompareToChildTest					=  ((MetricTestAggregator)aCompareToAggregator)[ lChildTest.MetricTestType, lChildTest.TargetObjectId ];
				DoComparison(lComparison, lChildTest, lCompareToChildTest);
				if (lCompareToChildTest!=null)
					lCompletedComparisons.Add(lCompareToChildTest);;
			}
			
			//	Now do any comparisons that have no counter part
			foreach(MetricTestBase lCompareToChildTest in (MetricTestAggregator)aCompareToAggregator)
			{
				// Contains relies on Equals, so a child counts as matched only if it equals one
				// already recorded. Unmatched children are compared with null on the left side.
				if (!lCompletedComparisons.Contains(lCompareToChildTest))
				{
					MetricResultAggregationComparison lComparison=(MetricResultAggregationComparison)aComparison.ChildComparisons.AddNew();
					DoComparison(lComparison, null, lCompareToChildTest);
				}
			}

			//	Check for child errors and warnings
			foreach(MetricResultAggregationComparison lChildComparison in aComparison.ChildComparisons)
			{
				// Flags are only ever raised here, never cleared, so one failing child is enough
				// to mark the whole group.
				if (lChildComparison.IsError)
					aComparison.IsError=true;
				if (lChildComparison.IsWarning)
					aComparison.IsWarning=true;
			}
		}

		protected override void IntializeResultsDirectory()
		{
		}

		/// <summary>
		/// Nests the directory under the parent's, e.g. a parent directory "Run" and result name
		/// "Tables" give "Run\Tables"; a root aggregator uses just its result name.
		/// </summary>
		protected override string DoGetResultsDirectory()
		{
			string lDirectory;
			if (ParentMetricTest!=null)
				lDirectory=ParentMetricTest.ResultsDirectory + @"\" + TestResultName;
			else
				lDirectory=TestResultName;
			return lDirectory;
		}
		#endregion

		#region - - - - - IEnumerable Members - - - - -

		public IEnumerator GetEnumerator()
		{
			return new MetricTestAggregatorEnumerator(this);
		}

		#endregion
	}
}
