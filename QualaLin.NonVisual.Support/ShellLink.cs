using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using QualaLin.Native.Win32;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Creates a .lnk Windows shell link file between two
	/// specified files.
	/// </summary>
	public class ShellLink
	{
		public const string LINK_FILE_EXTENSION = ".lnk";

		public static void Create(string aTargetFileName, string aLinkFileName)
		{
			// The COM object is released in finally, so a failing SetPath or Save does not leave
			// it alive.
			IShellLink shellLink = (IShellLink)new ComShellLink();
			try
			{
				shellLink.SetPath(aTargetFileName);
				
				IPersistFile persistFile = (IPersistFile)shellLink;
				// The link file name should end with LINK_FILE_EXTENSION for the shell to treat it
				// as a shortcut.
				persistFile.Save(aLinkFileName, true);
			}
			finally
			{
				Marshal.ReleaseComObject(shellLink);
			}
		}
	}
}
