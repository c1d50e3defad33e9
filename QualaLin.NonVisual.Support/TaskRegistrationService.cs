/*
 * Bootstrapper that rebuilds the task registration table. Execute first empties the table and
 * resets an in-memory list of seen Guids, then scans every type in each application assembly of
 * the current directory. Each concrete TaskBase class is instantiated and gets one row holding its
 * assembly file name, class name, Guid, target machine and flags. A failure on one type is shown
 * to the user and the scan continues. The query methods read the same table back into
 * TaskRegistrationInfo objects, each call using a fresh DbAccess object.
 */
using System;
using System.IO;
using System.Reflection;
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Registers every task found in the application assemblies.
	/// </summary>
	public class TaskRegistrationService : IBootstrapper
	{
		#region Event Handlers

		#endregion

		#region Private Data Members

		private const string REGISTRATION_TABLE_NAME = "[QualaLin.TaskRegistration]";
		/// <summary>
		/// Guids already registered in this run. It stays null until Initialize runs, so Initialize
		/// must come before any RegisterTypeIfTask call.
		/// </summary>
		private List<Guid> _guidRegister;

		#endregion

		#region Private Properties

		/// <summary>
		/// Base SELECT whose column order is what GetRegisteredTasks(string) reads by index: 0
		/// class name, 1 assembly file, 2 target machine, 3 Guid, 4 schedulable, 5 synchronizable.
		/// </summary>
		private string TaskRegistrationSqlStatement
		{
			get
			{
				return string.Format("SELECT FullyQualifiedClassName, AssemblyPartialFileName, TargetMachine, Guid, IsSchedulable, IsSynchronizable FROM {0}", AppController.AppSettings.AppSupportDatabaseObjectName(REGISTRATION_TABLE_NAME));
			}
		}

		#endregion

		#region Protected Properties
		#endregion

		#region Public Properties
		#endregion

		#region Construction and Finalization

		#endregion

		#region Public Methods

		/// <summary>
		/// Initialize registration - Clear out the database of registration records,
		/// set up guid register.
		/// </summary>
		protected void Initialize()
		{
			// A fresh list means duplicate Guids are detected only within this run, matching the
			// table that is emptied next.
			this._guidRegister = new List<Guid>();

			using (DbAccessBase dba = AppController.CreateDbAccessObject())
			{
				string sql = string.Format("DELETE FROM {0}", AppController.AppSettings.AppSupportDatabaseObjectName(REGISTRATION_TABLE_NAME));
				// Every existing registration row is removed, so tasks no longer present in the
				// assemblies disappear from the table.
				dba.ExecuteNonQuery(CommandType.Text, sql);
			}
		}

		/// <summary>
		/// Register a 'task'. Will register a type if it implements TaskBase.
		/// </summary>
		/// <param name="aAssembly"></param>
		/// <param name="aType"></param>
		private void RegisterTypeIfTask(Assembly aAssembly, Type aType)
		{
			// If not abstract, is a class, and inherits from TaskBase...
			if (!aType.IsAbstract && aType.IsClass && typeof(TaskBase).IsAssignableFrom(aType))
			{
				// Add to database
				try
				{
					string assemblyPartialFileName = Path.GetFileName(aAssembly.CodeBase);
					// An instance is needed because the Guid, name, description, target machines
					// and flags are read from the task object.
					TaskBase task = Utils.CreateInstance<TaskBase>(assemblyPartialFileName, aType.FullName);

					// A repeated Guid throws into the catch below, so the second class is reported
					// and skipped while the first stays registered. The Guid is recorded before
					// the insert, so a Guid whose insert fails still blocks later duplicates.
					if (_guidRegister.Contains(task.Guid))
						throw new ApplicationException(string.Format("Cannot register task Guid {0} more than once.", task.Guid));
					else
						this._guidRegister.Add(task.Guid);

					RegisterTask(assemblyPartialFileName, aType.FullName, task.Guid, task.Name, task.Description, task.TargetMachines, task.IsSchedulable, task.IsSynchronizable);
				}
				catch (Exception ex)
				{
					// Errors are shown for each type and then swallowed, so the remaining types
					// still get registered.
					AppController.MessageBox.ShowError(string.Format("{0} cannot be registered.{1}{1}{2}", aType.FullName, Environment.NewLine, ex.Message));
				}
			}
		}

		/// <summary>
		/// Doubles single quotes so values can sit inside quoted SQL literals, turning O'Brien into
		/// O''Brien. Null stays null, which string.Format renders as empty.
		/// </summary>
		private static string EscapeSqlString(string aValue)
		{
			return aValue == null ? null : aValue.Replace("'", "''");
		}

		protected void RegisterTask(string aAssemblyPartialFileName, string aFullyQualifiedClassName, 
			Guid aGuid, string aName, string aDescription, string aTargetMachine, bool aIsSchedulable, bool aIsSynchronizable)
		{
			using (DbAccessBase dba = AppController.CreateDbAccessObject())
			{

				// The Guid goes unescaped inside quotes, and the booleans are written as 0 or 1
				// through Convert.ToInt32.
				string sql =
					@"INSERT INTO {0}
                           (AssemblyPartialFileName, FullyQualifiedClassName, Guid, Name, Description, TargetMachine, IsSchedulable, IsSynchronizable)
                          VALUES 
                           ( '{1}', '{2}', '{3}', '{4}', '{5}', {6}, {7}, {8} )";

				// A null or empty aTargetMachine becomes SQL NULL, and anything else becomes a
				// quoted literal: "" gives NULL and "PC1" gives 'PC1'.
				sql = string.Format(sql, AppController.AppSettings.AppSupportDatabaseObjectName(REGISTRATION_TABLE_NAME), EscapeSqlString(aAssemblyPartialFileName),
					EscapeSqlString(aFullyQualifiedClassName), aGuid, EscapeSqlString(aName), EscapeSqlString(aDescription), string.IsNullOrEmpty(aTargetMachine) ? "NULL" : string.Format("'{0}'", EscapeSqlString(aTargetMachine)), Convert.ToInt32(aIsSchedulable), Convert.ToInt32(aIsSynchronizable));
				int rowsAffected = dba.ExecuteNonQuery(CommandType.Text, sql);

				// A row count other than 1 is logged rather than thrown, so registration carries
				// on.
				if (rowsAffected != 1)
					AppController.Log.WriteError(string.Format("Error registering task {3}.{0}SQL: {1}{0}Expected affected rows: 1{0}Actual affected rows: {2}", Environment.NewLine, sql, rowsAffected, aFullyQualifiedClassName), "TaskRegistrationService", "Register using Sql Server");
			}
		}

		/// <summary>
		/// Get all Registered Tasks
		/// </summary>
		internal List<TaskRegistrationInfo> GetAllRegisteredTasks()
		{
			return GetRegisteredTasks(TaskRegistrationSqlStatement);
		}

		/// <summary>
		/// Get all schedulable registered tasks.
		/// </summary>
		/// <returns></returns>
		internal List<TaskRegistrationInfo> GetAllScheduableTasks()
		{
			return GetRegisteredTasks(this.TaskRegistrationSqlStatement + "WHERE IsSchedulable=1");
		}
		/// <summary>
		/// Get all synchronizable registered tasks.
		/// </summary>
		/// <returns></returns>
		internal List<TaskRegistrationInfo> GetAllSynchronizableTasks()
		{
			return GetRegisteredTasks(this.TaskRegistrationSqlStatement + "WHERE IsSynchronizable=1");
		}

		/// <summary>
		/// Runs one query per Guid. Any Guid without a row makes GetTaskRegistrationInfo throw,
		/// which aborts the whole list.
		/// </summary>
		internal List<TaskRegistrationInfo> GetRegisteredTasks(List<Guid> aTaskList)
		{
			List<TaskRegistrationInfo> registeredTasks = new List<TaskRegistrationInfo>();

			foreach (Guid taskGuid in aTaskList)
				registeredTasks.Add(this.GetTaskRegistrationInfo(taskGuid));

			return registeredTasks;
		}

		internal TaskRegistrationInfo GetTaskRegistrationInfo(Guid aTaskGuid)
		{
			// The Guid is formatted in its default hyphenated form inside the quotes.
			List<TaskRegistrationInfo> registeredTasks = GetRegisteredTasks(string.Format("{0} WHERE Guid = '{1}'", TaskRegistrationSqlStatement, aTaskGuid));

			if (registeredTasks.Count == 0)
				throw new ApplicationException(string.Format("Can't find registration information for task Guid '{0}'.", aTaskGuid));

			// If several rows share the Guid, only the first is returned.
			return registeredTasks[0];
		}

		/// <summary>
		/// Reads every row into a list; an empty result gives an empty list. A NULL TargetMachine
		/// maps to null, while the other columns use typed getters that throw on NULL.
		/// </summary>
		private List<TaskRegistrationInfo> GetRegisteredTasks(string aSqlStatement)
		{
			using (DbAccessBase dba = AppController.CreateDbAccessObject())
			{
				List<TaskRegistrationInfo> taskList = new List<TaskRegistrationInfo>();

				using (IDataReader dr = dba.ExecuteReader(CommandType.Text, aSqlStatement))
				{
					while (dr.Read())
						taskList.Add(new TaskRegistrationInfo(dr.GetString(0), dr.GetString(1), dr.IsDBNull(2) ? null : dr.GetString(2),
							dr.GetGuid(3), dr.GetBoolean(4), dr.GetBoolean(5)));
				}
				return taskList;
			}
		}

		#endregion

		#region IBootstrapper Members

		void IBootstrapper.Execute()
		{
			// The table is emptied before the scan, so a run that stops partway leaves only the
			// tasks registered up to that point.
			Initialize();

			// Enumerate through each Assembly...
			foreach (Assembly assembly in AppController.GetApplicationAssembliesInApplicationCurrentDirectory())
			{

				// Get all class types...
				foreach (Type classType in Utils.LoadTypesFromAssembly(assembly))
				{
					RegisterTypeIfTask(assembly, classType);
				}
			}
		}

		string IBootstrapper.Name
		{
			get { return "Task Registration Service"; }
		}

		string IBootstrapper.Description
		{
			get { return "Responsible for Auto-Registering Tasks."; }
		}

		#endregion
	}
}
