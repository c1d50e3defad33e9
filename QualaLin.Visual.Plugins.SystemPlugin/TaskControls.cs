/*
 * Groups the registered, running and scheduled task user controls into one object.
 */
using QualaLin.Visual.Controls;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Plugins.SystemPlugin
    {
    public class TaskControls
        {
        public ucRegisteredTasks    RegisteredTasks;
        public ucRunningTasks       RunningTasks;
        public ucScheduledTasks     ScheduledTasks;
        } // TaskControls
    }
