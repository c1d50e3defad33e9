// Stand-in for System.Management (WMI), which Mono lacks: it answers the two queries the
// project makes (Win32_OperatingSystem.FreePhysicalMemory and LastBootUpTime,
// Win32_ComputerSystem.TotalPhysicalMemory and Model) from /proc and /sys. Only the members the project calls are here.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Management
{
	/// <summary>A WMI namespace; connecting needs nothing here.</summary>
	public class ManagementScope
	{
		public ManagementScope(string aPath) { }
		public void Connect() { }
	}

	/// <summary>A WQL query text.</summary>
	public class ObjectQuery
	{
		public ObjectQuery(string aQueryString) { QueryString = aQueryString; }
		public string QueryString { get; private set; }
	}

	/// <summary>One WMI object: its properties by name.</summary>
	public class ManagementObject
	{
		private readonly Dictionary<string, object> _properties;
		internal ManagementObject(Dictionary<string, object> aProperties) { _properties = aProperties; }
		public object this[string aPropertyName] { get { return _properties[aPropertyName]; } }
	}

	/// <summary>The objects a query returned.</summary>
	public class ManagementObjectCollection : IEnumerable
	{
		private readonly List<ManagementObject> _objects;
		internal ManagementObjectCollection(List<ManagementObject> aObjects) { _objects = aObjects; }
		public IEnumerator GetEnumerator() { return _objects.GetEnumerator(); }
	}

	/// <summary>Runs "SELECT * FROM class" for the classes the project asks for, from /proc and /sys.</summary>
	public class ManagementObjectSearcher
	{
		private readonly ObjectQuery _query;

		public ManagementObjectSearcher(ManagementScope aScope, ObjectQuery aQuery) { _query = aQuery; }

		public ManagementObjectCollection Get()
		{
			Match match = Regex.Match(_query.QueryString, @"FROM\s+(\w+)", RegexOptions.IgnoreCase);
			string wmiClass = match.Success ? match.Groups[1].Value : string.Empty;
			Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			if (string.Equals(wmiClass, "Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase))
			{
				properties["FreePhysicalMemory"] = MemInfoKb("MemAvailable");
				long bootSeconds = long.Parse(Regex.Match(File.ReadAllText("/proc/stat"), @"^btime (\d+)", RegexOptions.Multiline).Groups[1].Value);
				properties["LastBootUpTime"] = DateTimeOffset.FromUnixTimeSeconds(bootSeconds).UtcDateTime.ToString("yyyyMMddHHmmss.ffffff", Globalization.CultureInfo.InvariantCulture) + "+000";
			}
			else if (string.Equals(wmiClass, "Win32_ComputerSystem", StringComparison.OrdinalIgnoreCase))
			{
				properties["TotalPhysicalMemory"] = MemInfoKb("MemTotal") * 1024;
				string modelFile = "/sys/class/dmi/id/product_name";
				properties["Model"] = File.Exists(modelFile) ? File.ReadAllText(modelFile).Trim() : string.Empty;
			}
			else
				throw new NotSupportedException(_query.QueryString);
			return new ManagementObjectCollection(new List<ManagementObject> { new ManagementObject(properties) });
		}

		private static long MemInfoKb(string aKey)
		{
			foreach (string line in File.ReadAllLines("/proc/meminfo"))
				if (line.StartsWith(aKey + ":"))
					return long.Parse(Regex.Match(line, @"\d+").Value);
			return 0;
		}
	}

	/// <summary>Reads WMI (DMTF) date texts, "yyyyMMddHHmmss.ffffff" and the UTC offset in minutes.</summary>
	public static class ManagementDateTimeConverter
	{
		public static DateTime ToDateTime(string aDmtfDate)
		{
			DateTime dateTime = DateTime.ParseExact(aDmtfDate.Substring(0, 21), "yyyyMMddHHmmss.ffffff", Globalization.CultureInfo.InvariantCulture);
			int offsetMinutes = int.Parse(aDmtfDate.Substring(21), Globalization.CultureInfo.InvariantCulture);
			return DateTime.SpecifyKind(dateTime.AddMinutes(-offsetMinutes), DateTimeKind.Utc).ToLocalTime();
		}
	}
}
