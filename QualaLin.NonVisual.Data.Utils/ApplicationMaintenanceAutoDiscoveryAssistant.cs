/*
 * Finds every concrete class derived from TaskAutoDiscoverableApplicationMaintenanceBase in the
 * assemblies that AppController reports for the application's current directory. It creates one
 * instance of each and caches the resulting list. The Tasks property starts the scan on its first
 * read and returns that same list object on every later read. A type whose instance cannot be
 * created is logged and left out, so the list holds only tasks that were actually created.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Helper class to help with automatic discovery of TaskAutoDiscoverableApplicationMaintenanceBase implementations.
    /// </summary>
    public static class ApplicationMaintenanceAutoDiscoveryAssistant
    {
        /// <summary>
        /// Null means no scan has run yet. An empty list is still non-null, so a scan that finds
        /// nothing is not repeated.
        /// </summary>
        private static List<TaskAutoDiscoverableApplicationMaintenanceBase> _applicationMaintenanceTasks = null;

        /// <summary>
        /// Gets the application maintenance tasks.
        /// </summary>
        /// <value>The tasks.</value>
        public static List<TaskAutoDiscoverableApplicationMaintenanceBase> Tasks
        {
            get
            {
                List<TaskAutoDiscoverableApplicationMaintenanceBase> retVal;

                if (_applicationMaintenanceTasks != null)
                {
                    retVal = _applicationMaintenanceTasks;
                }
                else
                {
                    retVal = GetAutoDiscoverableTasks();
                    _applicationMaintenanceTasks = retVal;
                }

                return retVal;
            }
        }

        private static List<TaskAutoDiscoverableApplicationMaintenanceBase> GetAutoDiscoverableTasks()
        {
            List<TaskAutoDiscoverableApplicationMaintenanceBase> retVal = new List<TaskAutoDiscoverableApplicationMaintenanceBase>();

            foreach (Assembly asm in AppController.GetApplicationAssembliesInApplicationCurrentDirectory())
            {
                foreach (Type type in QualaLin.NonVisual.Support.Utils.LoadTypesFromAssembly(asm))
                {
                    // Abstract classes, including the base class itself, and interfaces are
                    // skipped because they cannot be instantiated.
                    if (!type.IsAbstract && type.IsClass && typeof(TaskAutoDiscoverableApplicationMaintenanceBase).IsAssignableFrom(type))
                    {
                        try
                        {
                            // Only the file name of the assembly's CodeBase is kept. For example,
                            // a CodeBase ending in /bin/Tasks.dll gives Tasks.dll, and the
                            // instance is created from that name plus the type's full name.
                            string assemblyPartialName = Path.GetFileName(asm.CodeBase);
                            TaskAutoDiscoverableApplicationMaintenanceBase maintTask = QualaLin.NonVisual.Support.Utils.CreateInstance<TaskAutoDiscoverableApplicationMaintenanceBase>(assemblyPartialName, type.FullName);

                            retVal.Add(maintTask);
                        }
                        catch (Exception ex)
                        {
                            // The repeated {1} puts a blank line between the type name and the
                            // error message.
                            AppController.Log.WriteError(string.Format("Application maintenance auto-discovery registration failed for {0}.{1}{1}{2}", type.FullName, Environment.NewLine, ex.Message));
                        }
                    }
                }
            }

            return retVal;
        }
    }
}
