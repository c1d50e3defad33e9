using System.Runtime.InteropServices;

namespace QualaLin.Native.Win32
{
	/// <summary>
	/// The shell's IShellLinkW COM interface, as far as ShellLink uses it.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F9-0000-0000-C000-000000000046")]
	public interface IShellLink
	{
		/// <summary>
		/// Reserves the 17 methods that come before SetPath in the interface (GetPath to Resolve),
		/// which this code does not call.
		/// </summary>
		void _VtblGap1_17();

		/// <summary>Sets the path of the link's target.</summary>
		void SetPath([MarshalAs(UnmanagedType.LPWStr)] string aFile);
	}
}
