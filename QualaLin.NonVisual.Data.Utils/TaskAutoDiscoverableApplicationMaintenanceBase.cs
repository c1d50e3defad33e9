/*
 * Base for auto-discovered maintenance tasks. Execute stores the server name, throws on a null or
 * empty one, and otherwise runs the task through the base execution path.
 */
using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    public abstract class TaskAutoDiscoverableApplicationMaintenanceBase : TaskBase
    {
        private string _serverName;

        protected string ServerName
        {
            get { return _serverName; }
        }

        public TaskResponse Execute(string aServerName)
        {
            _serverName = aServerName;

            if (string.IsNullOrEmpty(_serverName)) throw new ArgumentNullException("You cannot call this task without passing a ServerName parameter.");

            return base.Execute();
        }
    }
}
