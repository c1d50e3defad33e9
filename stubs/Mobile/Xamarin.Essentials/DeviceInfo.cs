// Stand-in for Xamarin.Essentials.DeviceInfo: describes the machine the program runs on.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Kind of device (phone, tablet, desktop ...).
    /// </summary>
    public struct DeviceIdiom
    {
        readonly string _name;

        public DeviceIdiom(string name) => _name = name;

        public override string ToString() => _name ?? "Unknown";
    }

    /// <summary>
    /// Operating system family.
    /// </summary>
    public struct DevicePlatform
    {
        readonly string _name;

        public DevicePlatform(string name) => _name = name;

        public override string ToString() => _name ?? "Unknown";
    }

    public enum DeviceType
    {
        Unknown,
        Physical,
        Virtual
    }

    /// <summary>
    /// The device the app runs on.
    /// </summary>
    public static class DeviceInfo
    {
        public static DeviceIdiom Idiom => new DeviceIdiom("Desktop");

        /// <summary>
        /// The system vendor the firmware names, where the system tells it.
        /// </summary>
        public static string Manufacturer => ReadLine("/sys/class/dmi/id/sys_vendor") ?? "Unknown";

        public static string Name => Environment.MachineName;

        /// <summary>
        /// Virtual when the processor reports running under a hypervisor.
        /// </summary>
        public static DeviceType DeviceType
        {
            get
            {
                if (!File.Exists("/proc/cpuinfo"))
                    return DeviceType.Unknown;
                return File.ReadAllText("/proc/cpuinfo").Contains(" hypervisor") ? DeviceType.Virtual : DeviceType.Physical;
            }
        }

        public static DevicePlatform Platform => new DevicePlatform(
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Windows"
            : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "macOS"
            : RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ? "Linux" : "Unknown");

        public static string VersionString => Environment.OSVersion.Version.ToString();

        static string ReadLine(string path)
        {
            if (!File.Exists(path))
                return null;
            var text = File.ReadAllText(path).Trim();
            return text.Length == 0 ? null : text;
        }
    }
}
