/*
 * Collects a snapshot of machine, process and user details. Update reads the Environment class,
 * the garbage collector and two WMI queries into private fields, and the read-only properties
 * return those fields, so every property except StartupPrograms keeps its default of zero or null
 * until Update has run. StartupPrograms is built separately on first read, by scanning fixed
 * registry keys and startup folders into one name-ordered dictionary, and is then cached in a
 * public field. Calling Update again overwrites every snapshot field with fresh readings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using Microsoft.Win32;

namespace QualaLin.NonVisual.Support
{
    public class SystemInformation
    {
        private long _totalPhysicalMemory;
        private long _freePhysicalMemory;
        private long _applicationManagedMemory;
        private long _applicationPhysicalMemory;
        private Version _clrVersion;
        private OperatingSystem _osVersion;
        private int _processorCount;
        private string _computerModel;
        private TimeSpan _systemUptime;
        private string _sessionName;
        private string _machineName;
        private string _userDomainName;
        private string _userName;
        /// <summary>
        /// Cache behind StartupPrograms: null means not built yet, so the next read of that
        /// property rebuilds it; once set, it is returned unchanged even if the registry or the
        /// folders change.
        /// </summary>
        public SortedDictionary<string, string> _startupPrograms = null;

        #region Public Properties
        public long TotalPhysicalMemory
        {
            get { return _totalPhysicalMemory; }
        }
        public long FreePhysicalMemory
        {
            get { return _freePhysicalMemory; }
        }
        public long ApplicationManagedMemory
        {
            get { return _applicationManagedMemory; }
        }
        public long ApplicationPhysicalMemory
        {
            get { return _applicationPhysicalMemory; }
        }
        public Version ClrVersion
        {
            get { return _clrVersion; }
        }
        public OperatingSystem OsVersion
        {
            get { return _osVersion; }
        }
        public int ProcessorCount
        {
            get { return _processorCount; }
        }
        public string ComputerModel
        {
            get { return _computerModel; }
        }
        public TimeSpan SystemUptime
        {
            get { return _systemUptime; }
        }
        public string SessionName
        {
            get { return _sessionName; }
        }
        public string MachineName
        {
            get { return _machineName; }
        }
        public string UserDomainName
        {
            get { return _userDomainName; }
        }
        public string UserName
        {
            get { return _userName; }
        }
        /// <summary>
        /// True only when SESSIONNAME is set and is not "Console" in any letter case; before Update
        /// runs, or where the variable is absent, the name is null and the result is false.
        /// </summary>
        public bool IsRemoteSession
        {
            get { return _sessionName != null && string.Compare(_sessionName, "Console", true) != 0; }
        }
        /// <summary>
        /// Builds the list on the first read and stores it in the field, so later reads return the
        /// same dictionary instance.
        /// </summary>
        public SortedDictionary<string, string> StartupPrograms
        {
            get { return _startupPrograms == null ? _startupPrograms = UpdateStartupPrograms() : _startupPrograms; }
        } 
        #endregion

        public void Update()
        {
            _processorCount = Environment.ProcessorCount;
            _osVersion = Environment.OSVersion;
            _clrVersion = Environment.Version;
            // Passing true forces a full garbage collection before measuring, so this call can
            // pause the process, but it reports only memory still reachable rather than
            // uncollected garbage.
            _applicationManagedMemory = GC.GetTotalMemory(true);
            // WorkingSet is the number of bytes of physical memory mapped to this process.
            _applicationPhysicalMemory = Environment.WorkingSet;
            // TickCount is a signed 32-bit millisecond count, so it wraps after about 24.9 days;
            // the boot time read from WMI below replaces this value.
            _systemUptime = TimeSpan.FromMilliseconds(Environment.TickCount);
            _sessionName = Environment.GetEnvironmentVariable("SESSIONNAME");
            _machineName = Environment.MachineName;
            _userDomainName = Environment.UserDomainName;
            _userName = Environment.UserName;

            // _freePhysicalMemory
            ManagementScope ms = new ManagementScope(@"\root\cimv2");
            // Connects to the local root\cimv2 namespace once; both searchers below reuse this
            // connection.
            ms.Connect();
            ObjectQuery q = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
            ManagementObjectSearcher s = new ManagementObjectSearcher(ms, q);
            ManagementObjectCollection l = s.Get();
            foreach (ManagementObject o in l)
            {
                // WMI reports FreePhysicalMemory in kilobytes, so multiplying by 1024 gives bytes:
                // 2,097,152 KB becomes 2,147,483,648 bytes. If the query returned several objects,
                // the last one's values remain.
                _freePhysicalMemory = Convert.ToInt64(o["FreePhysicalMemory"]) * 1024;
                // LastBootUpTime arrives as a DMTF date string, which the converter turns into a
                // local DateTime before the subtraction.
                _systemUptime = DateTime.Now - ManagementDateTimeConverter.ToDateTime(Convert.ToString(o["LastBootUpTime"]));
            }

            // _totalPhysicalMemory and _computerModel
            q = new ObjectQuery("SELECT * FROM Win32_ComputerSystem");
            s = new ManagementObjectSearcher(ms, q);
            l = s.Get();
            foreach (ManagementObject o in l)
            {
                // TotalPhysicalMemory is already in bytes here, unlike the kilobyte figure above,
                // so no scaling is applied.
                _totalPhysicalMemory = Convert.ToInt64(o["TotalPhysicalMemory"]);
                _computerModel = Convert.ToString(o["Model"]);
            }
        }

        /// <summary>
        /// The order of these calls matters: because duplicate names overwrite, a current-user
        /// entry replaces a machine-wide one with the same name, and files in the startup folders
        /// replace both.
        /// </summary>
        private SortedDictionary<string, string> UpdateStartupPrograms()
        {
            var startupProgram = new SortedDictionary<string, string>();
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\Run");
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\RunOnce");
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.LocalMachine, @"Software\Microsoft\Windows\CurrentVersion\RunOnceEx");
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.LocalMachine, @"System\CurrentControlSet\Control\TerminalServer\Wds\rdpwd\StartupPrograms");
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.LocalMachine, @"Software\Microsoft\Windows NT\CurrentVersion\Winlogon\Userinit");
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.LocalMachine, @"Software\Microsoft\Windows NT\CurrentVersion\Winlogon\Shell");
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Run");
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\RunOnce");
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\RunOnceEx");
            AddValuesFromRegistryKeyToStartupProgramsList(startupProgram, Registry.CurrentUser, @"Software\Policies\Microsoft\Windows\System\Script\Logon");
            AddValuesFromStartupFolderToStartupProgramsList(startupProgram, Environment.GetFolderPath(Environment.SpecialFolder.Startup));
            AddValuesFromStartupFolderToStartupProgramsList(startupProgram, Path.Combine(Environment.ExpandEnvironmentVariables("%SYSTEMDRIVE%"), @"Documents and Settings\All Users\Start Menu\Programs\Startup"));
            return startupProgram;
        }

        /// <summary>
        /// This subroutine adds values from a registry key to a startup program list.
        /// </summary>
        /// <param name="aStartupPrograms">Startup Program list to hold the programs added.</param>
        /// <param name="aRegistryKey">Base registry key</param>
        /// <param name="aRegistrySubKeyName">The text name of the path/subkey</param>
        private void AddValuesFromRegistryKeyToStartupProgramsList(SortedDictionary<string,string> aStartupPrograms, RegistryKey aRegistryKey, string aRegistrySubKeyName)
        {
            using (RegistryKey i_Key = aRegistryKey)
            {
                // Opens the subkey read-only; OpenSubKey returns null for a missing key, which is
                // skipped, so absent locations add nothing.
                using (RegistryKey j_Key = aRegistryKey.OpenSubKey(aRegistrySubKeyName, false))
                {
                    if (j_Key != null)
                    {
                        string[] list = j_Key.GetValueNames();
                        // Each entry maps the value name to its data followed by the key's full
                        // path in parentheses; for example, value Tool with data C:\tool.exe under
                        // the current-user Run key becomes "C:\tool.exe
                        // (HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Run)".
                        foreach (var item in list)
                        {
                            // A value name repeated across keys replaces the earlier entry
                            // rather than aborting the whole build.
                            aStartupPrograms[item] = String.Format("{0} ({1})", j_Key.GetValue(item), j_Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This subroutine adds values from startup folder to startup program list.
        /// </summary>
        /// <param name="aStartupPrograms">Startup Program list to hold the programs added.</param>
        /// <param name="aStartupFolderFullPath">The full path to the startup folder</param>
        private void AddValuesFromStartupFolderToStartupProgramsList(SortedDictionary<string,string> aStartupPrograms, string aStartupFolderFullPath)
        {
            // A missing folder is skipped rather than throwing.
            if (Directory.Exists(aStartupFolderFullPath))
            {
                string[] files = Directory.GetFiles(aStartupFolderFullPath);
                foreach (string file in files)
                {
                    // Skips .ini files in any letter case, such as desktop.ini; every other file
                    // is keyed by its name without extension, so Tool.lnk becomes key Tool with
                    // the value "Tool.lnk (folder path)".
                    if (string.Compare(Path.GetExtension(file), ".ini", true) != 0)
                        aStartupPrograms[Path.GetFileNameWithoutExtension(file)] =
                            String.Format("{0} ({1})", Path.GetFileName(file), aStartupFolderFullPath);
                }
            }
        }
    }
}
