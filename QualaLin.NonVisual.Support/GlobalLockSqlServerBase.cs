/*
 * Keeps a lock as a row in a SQL Server lock table, written inside a transaction that is never
 * committed. AcquireLock opens a connection with a read-uncommitted transaction, inserts a row for
 * LockGuid unless a conflicting one exists, and keeps that connection in a field. ReleaseLock
 * rolls the transaction back, which removes the row. IsLocked and competing acquirers read at
 * read-uncommitted, so they see rows still pending on other connections. On conflict the holder's
 * details are read back and ResourceAlreadyLockedException is thrown.
 */
using System;
using System.Data;

namespace QualaLin.NonVisual.Support
{
	public abstract class GlobalLockSqlServerBase : GlobalLockBase
	{
		private const string LOCK_TABLE_NAME = "[QualaLin.GlobalLock]";
		/// <summary>
		/// Connection held from AcquireLock until ReleaseLock; its open transaction is what keeps
		/// the lock row alive.
		/// </summary>
		private DbAccessBase _dbAccessObject;

		/// <summary>
		/// Global scope makes GetLockScopeSqlQualifier add no workstation filter to any query here.
		/// </summary>
		protected override LockScope LockScope
		{
			get {return LockScope.Global;}
		}

		/// <summary>
		/// Opens its own short-lived connection, counts matching rows and then rolls back; any
		/// count above zero means locked.
		/// </summary>
		public override bool IsLocked(LockTypeEnum aLockType)
		{
			DbAccessBase lDbAccessObject = CreateDbAccessBaseObject();

			string lSqlCommand =
				String.Format("SELECT COUNT(*) FROM {0} WHERE LockGuid = '{1}' AND LockTypeId = {2}{3}",
				AppController.AppSettings.AppRegistrationDatabaseObjectName(LOCK_TABLE_NAME),
				LockGuid,
				(int)aLockType,
				GetLockScopeSqlQualifier(LockScope));

			int lRecordCount;
			try
			{
				lRecordCount = Convert.ToInt32(lDbAccessObject.ExecuteScalar(CommandType.Text, lSqlCommand));
			}
			finally
			{
				CloseDbAccessObject(lDbAccessObject);
			}

			return (lRecordCount > 0);
		}

		protected override void AcquireLock()
		{
			_dbAccessObject = CreateDbAccessBaseObject();

			string lSqlCommand;

			// A read-write lock conflicts with any row for this guid, while a read-only lock
			// conflicts only with a row whose LockTypeId is 1.
			if (LockType == LockTypeEnum.ReadWrite)
			{
				lSqlCommand = 
					String.Format(" IF NOT EXISTS (SELECT * FROM {0} WHERE LockGuid = '{1}'{5}) INSERT INTO {0} (LockGuid, LockTypeId, LockDateTime, LockUserName, LockMachineName) VALUES ('{1}', {2}, GETDATE(), '{3}', '{4}')",
					AppController.AppSettings.AppRegistrationDatabaseObjectName(LOCK_TABLE_NAME),
					LockGuid,
					(int)LockType,
					SqlEscape(AppController.UserName),
					SqlEscape(AppController.WorkstationName),
					GetLockScopeSqlQualifier(LockScope));
			}
			else if (LockType == LockTypeEnum.ReadOnly)
			{
				lSqlCommand = 
					String.Format(" IF NOT EXISTS (SELECT * FROM {0} WHERE LockGuid = '{1}' AND LockTypeId = {5}{6}) INSERT INTO {0} (LockGuid, LockTypeId, LockDateTime, LockUserName, LockMachineName) VALUES ('{1}', {2}, GETDATE(), '{3}', '{4}')",
					AppController.AppSettings.AppRegistrationDatabaseObjectName(LOCK_TABLE_NAME),
					LockGuid,
					(int)LockType,
					SqlEscape(AppController.UserName),
					SqlEscape(AppController.WorkstationName),
					1,
					GetLockScopeSqlQualifier(LockScope));
			}
			else throw new ApplicationException(String.Format("Lock Type {0} is not supported", LockType));
			
			// Returns 1 only when the row was inserted; when IF NOT EXISTS finds a row nothing is
			// inserted and the result differs from 1.
			int lResult = _dbAccessObject.ExecuteNonQuery(CommandType.Text, lSqlCommand);

			if (lResult != 1)
			{
				lSqlCommand = String.Format("SELECT LockDateTime, LockUserName, LockMachineName FROM {0} WHERE LockGuid = '{1}' AND (LockTypeId = {2} OR LockTypeId = {3}){4}", 
					AppController.AppSettings.AppRegistrationDatabaseObjectName(LOCK_TABLE_NAME), 
					LockGuid,
					(LockType == LockTypeEnum.ReadWrite)?0:1,
					(LockType == LockTypeEnum.ReadWrite)?1:1,
					GetLockScopeSqlQualifier(LockScope));

				IDataReader lDataReader = _dbAccessObject.ExecuteReader(CommandType.Text, lSqlCommand);

				try
				{
					DateTime lAcquiredOn = DateTime.MinValue;
					// These defaults remain if the holder's row is gone by the time it is read, so
					// the exception still reports something.
					string lAcquiredByUser = "Unknown";
					string lAcquiredByWorkstation = "Unknown";
					if (lDataReader.Read())
					{
						lAcquiredOn = lDataReader.GetDateTime(0);
						lAcquiredByUser = lDataReader.GetString(1);
						lAcquiredByWorkstation = lDataReader.GetString(2);
					}

					throw new ResourceAlreadyLockedException(GlobalResourceName, lAcquiredOn, lAcquiredByUser, lAcquiredByWorkstation, string.Format(LockErrorTemplate, lAcquiredOn, lAcquiredByUser, lAcquiredByWorkstation));
				}
				finally
				{
					if (lDataReader != null) lDataReader.Dispose();
					// On conflict the connection is rolled back and disposed here, before the
					// exception leaves AcquireLock.
					CloseDbAccessObject(_dbAccessObject);
				}
			}
		}

		protected override void ReleaseLock()
		{
			CloseDbAccessObject(_dbAccessObject);
		}

		private DbAccessBase CreateDbAccessBaseObject()
		{
			DbAccessBase lDbAccessObject = AppController.CreateDbAccessObject(ProviderType.SqlClient, AppController.AppSettings["AppRegistration.SqlClient.ConnectionString"], false);
			lDbAccessObject.DbConnectionInterface.Open();
			// Read-uncommitted lets this connection see lock rows that other connections have
			// inserted but not committed.
			lDbAccessObject.Transaction = lDbAccessObject.DbConnectionInterface.BeginTransaction(IsolationLevel.ReadUncommitted);
			return lDbAccessObject;
		}

		private string GetLockScopeSqlQualifier(LockScope aLockScope)
		{
			// Global and Application scopes match on the guid alone; any other scope adds a filter
			// so only rows from this workstation count.
			return (aLockScope == LockScope.Global || aLockScope == LockScope.Application)?String.Empty:String.Format(" AND LockMachineName = '{0}'", SqlEscape(AppController.WorkstationName));
		}

		private static void CloseDbAccessObject(DbAccessBase aDbAccessObject)
		{
			// Rolling back discards any lock row inserted on this connection.
			if (aDbAccessObject.Transaction != null)
			{
				aDbAccessObject.Transaction.Rollback();
				aDbAccessObject.Transaction.Dispose();
				aDbAccessObject.Transaction = null;
			}

			aDbAccessObject.Dispose();
		}

		private static string SqlEscape(string aValue)
		{
			// Doubles single quotes for use inside a SQL literal, so O'Neil becomes O''Neil; null
			// stays null.
			return (aValue == null) ? null : aValue.Replace("'", "''");
		}
	}
}
