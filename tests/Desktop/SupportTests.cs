/*
 * Checks the support library's rules against the test configuration loaded by
 * AppController.InitializeForTest: reading settings, choosing a database provider, quoting SQL
 * values and scheduling jobs. Each scheduler test builds its own JobScheduler. One clears its jobs
 * at the end, and the other lets its one-time job run.
 */
using System;
using System.Threading;
using QualaLin.NonVisual.Support;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>Rules of QualaLin.NonVisual.Support (009) that the jobs rest on.</summary>
	public class SupportTests
	{
		public SupportTests()
		{
			// Runs before every test, so each test reads the same settings.
			AppController.InitializeForTest();
		}

		[Fact]
		public void AppSettingsXml_ExpandsTokensAndRefusesMissingKeys()
		{
			string expected = "Data Source = " + AppController.ApplicationCurrentDirectory + @"\Data\Test.sdf";
			Assert.Equal(expected, AppController.AppSettings["qualaLin/settings", "DbAccess.SqlServerCe.ConnectionString"]);
			// The third argument is returned for a missing key, whereas the two-argument form
			// below throws.
			Assert.Equal("fallback", AppController.AppSettings["qualaLin/settings", "No.Such.Key", "fallback"]);
			Assert.Throws<ApplicationException>(() => AppController.AppSettings["qualaLin/settings", "No.Such.Key"]);
		}

		[Fact]
		public void DbAccessFactory_TakesProviderAndConnectionStringFromConfig()
		{
			Assert.Equal(ProviderType.SqlServerCe, DbAccessFactory.GetProviderType());
			Assert.EndsWith(@"\Data\Test.sdf", DbAccessFactory.GetConnectionString());
			// Worked cases: a Provider= part gives OleDb, Initial Catalog with no provider gives
			// SqlClient, and a .sdf data source gives SqlServerCe.
			Assert.Equal(ProviderType.OleDbClient, DbAccessFactory.InferProviderType("Provider=SQLOLEDB;Data Source=s;Initial Catalog=d"));
			Assert.Equal(ProviderType.SqlClient, DbAccessFactory.InferProviderType("Data Source=s;Initial Catalog=d"));
			Assert.Equal(ProviderType.SqlServerCe, DbAccessFactory.InferProviderType(@"Data Source = C:\Data\X.sdf"));
		}

		[Fact]
		public void SurroundWithSingleQuotesForSql_DoublesQuotes()
		{
			Assert.Equal("'O''Brien'", Utils.SurroundWithSingleQuotesForSql("O'Brien"));
			// Each item of an array is quoted, numbers too, and the items are joined with a comma
			// and a space.
			Assert.Equal("'a', '1'", Utils.SurroundWithSingleQuotesForSql(new object[] { "a", 1 }));
		}

		[Fact]
		public void JobMonthly_FirstInvokeIsStartTimeMovedOnByWholeMonths()
		{
			// The start lies one day past three months back, so its two-month step is already
			// past, and the three-month step plus 23.99 hours falls tomorrow, ahead of now.
			DateTime startDate = DateTime.Today.AddMonths(-3).AddDays(1);
			JobMonthly job = new JobMonthly("monthly", startDate, null, TimeSpan.FromHours(23.99), null);
			job.CalculateInitialInvokeDateTime();
			Assert.True(job.NextInvokeDateTime >= DateTime.Now);
			Assert.Equal(startDate.AddMonths(3) + TimeSpan.FromHours(23.99), job.NextInvokeDateTime);
		}

		[Fact]
		public void JobScheduler_TakesAJobDueMoreThanTwentyFiveDaysAhead()
		{
			JobScheduler scheduler = new JobScheduler();
			scheduler.AddJob(new JobOneTime("later", DateTime.Today.AddDays(40), null, TimeSpan.Zero, null));
			Assert.Equal(1, scheduler.JobCount);
			scheduler.ClearJobs();
		}

		[Fact]
		public void JobScheduler_DropsAOneTimeJobOnceInvoked()
		{
			JobScheduler scheduler = new JobScheduler();
			// The time of day is now plus two seconds, measured from midnight, so the job falls
			// due about two seconds after it is added.
			JobOneTime job = new JobOneTime("soon", DateTime.Today, null, DateTime.Now.AddSeconds(2) - DateTime.Today, null);
			ManualResetEvent started = new ManualResetEvent(false);
			job.JobStarting += delegate { started.Set(); };
			scheduler.AddJob(job);

			// Waits up to ten seconds for JobStarting to fire.
			Assert.True(started.WaitOne(10000));
			Assert.Equal(0, scheduler.JobCount);
		}
	}
}
