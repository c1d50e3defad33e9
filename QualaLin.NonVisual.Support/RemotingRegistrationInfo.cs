/*
 * Holds one immutable, serializable record describing a remoting endpoint and its registration.
 * The record covers protocol, machine, port, session, user, timestamp and task-role flags.
 * HostAddress combines three of these fields into a Uri, and Empty supplies a placeholder record.
 */
using System;

namespace QualaLin.NonVisual.Support {
	[Serializable]
	public class RemotingRegistrationInfo {
		private string _protocol;
		private string _machineName;
		private int _portNumber;
		private string _sessionName;
		private string _userName;
		private DateTime _lastUpdated;
		private string _comment;
		private bool _isSystemTaskManager;
		private bool _isSystemTaskScheduler;
		/// <summary>
		/// Stores every argument unchanged with no validation; with only getters exposed, the
		/// values cannot change after construction.
		/// </summary>
		public RemotingRegistrationInfo(string aProtocol, string aMachineName, int aPortNumber, string aSessionName, string aUserName, DateTime aLastUpdated, string aComment, bool aIsSystemTaskManager, bool aIsSystemTaskScheduler) {
			_protocol = aProtocol;
			_machineName = aMachineName;
			_portNumber = aPortNumber;
			_sessionName = aSessionName;
			_userName = aUserName;
			_lastUpdated = aLastUpdated;
			_comment = aComment;
			_isSystemTaskManager = aIsSystemTaskManager;
			_isSystemTaskScheduler = aIsSystemTaskScheduler;
		}
		#region Public Properties
		public string Protocol { get { return _protocol; } }
		public string MachineName { get { return _machineName; } }
		public int PortNumber { get { return _portNumber; } }
		public string SessionName { get { return _sessionName; } }
		public string UserName { get { return _userName; } }
		public DateTime LastUpdated { get { return _lastUpdated; } }
		public string Comment { get { return _comment; } }
		public bool IsSystemTaskManager { get { return _isSystemTaskManager; } }
		public bool IsSystemTaskScheduler { get { return _isSystemTaskScheduler; } }
		public Uri HostAddress { get { return new Uri((string.Format("{0}://{1}:{2}/", this.Protocol, this.MachineName, this.PortNumber))); } }
		/// <summary>
		/// Each read creates a new instance and Equals is not overridden, so detect it by fields
		/// such as PortNumber being -1, not by comparing references to Empty.
		/// </summary>
		public static RemotingRegistrationInfo Empty { get { return new RemotingRegistrationInfo(string.Empty, string.Empty, -1, string.Empty, string.Empty, DateTime.MinValue, string.Empty, false, false); } }
		#endregion
	} // class end
} // namespace end
