using System.Runtime.InteropServices;

namespace QualaLin.Native.Win32
{
	/// <summary>
	/// The shell's ShellLink COM class; cast a new instance to IShellLink and IPersistFile.
	/// </summary>
	[ComImport, Guid("00021401-0000-0000-C000-000000000046")]
	public class ComShellLink
	{
	}
}
