using System.Drawing;
using System.Runtime.InteropServices;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Static helper only; the private constructor prevents instances.
	/// </summary>
	public class FileIconReader
	{
		private FileIconReader()
		{
		}

		public static Icon GetFileIcon(string aFileName, IconSize aIconSize, bool aIsLinkOverlay)
		{
			Win32.SHFILEINFO shellFileInfo = new Win32.SHFILEINFO();

			// SHGFI_USEFILEATTRIBUTES makes the shell pick the icon from the name and attributes
			// alone, so the file need not exist.
			uint fileFlags = Win32.SHGFI_ICON | Win32.SHGFI_USEFILEATTRIBUTES;
			// Adding the flags acts as OR only because each one is a distinct bit added at most
			// once.
			fileFlags += (uint)(aIsLinkOverlay ? Win32.SHGFI_LINKOVERLAY : 0); //Creates a link overlay
			fileFlags += (uint)(aIconSize == IconSize.Small ? Win32.SHGFI_SMALLICON : 0); //Small icon

			Win32.SHGetFileInfo(aFileName, Win32.FILE_ATTRIBUTE_NORMAL, ref shellFileInfo, (uint)Marshal.SizeOf(shellFileInfo), fileFlags);

			// Cloned so the returned Icon owns its own copy; the shell handle is destroyed next
			// and the original wrapper would point at a freed icon.
			Icon returnFileIcon = (Icon)Icon.FromHandle(shellFileInfo.hIcon).Clone();  //we want it as an *Icon
			Win32.DestroyIcon(shellFileInfo.hIcon); //Now destroy the icon to release from memory
			return returnFileIcon;
		}

		public static Icon GetFileExtensionIcon(string aFileExtension, IconSize aIconSize, bool aIsLinkOverlay)
		{
			// A dummy name such as "file.txt" is enough because only the extension decides the
			// icon; the extension is passed without a dot.
			return FileIconReader.GetFileIcon("file." + aFileExtension, aIconSize, aIsLinkOverlay);
		}

		public static Icon GetFolderIcon(IconSize aIconSize, FolderType aFolderType)
		{
			Win32.SHFILEINFO shellFileInfo = new Win32.SHFILEINFO();

			uint fileFlags = Win32.SHGFI_ICON | Win32.SHGFI_USEFILEATTRIBUTES; ;
			fileFlags += (uint)(aFolderType == FolderType.Open ? Win32.SHGFI_OPENICON : 0); //Show if open or closed
			fileFlags += (uint)(aIconSize == IconSize.Small ? Win32.SHGFI_SMALLICON : 0); //Size of requested icon

			// A null path with the directory attribute asks for the generic folder icon.
			Win32.SHGetFileInfo(null, Win32.FILE_ATTRIBUTE_DIRECTORY, ref shellFileInfo, (uint)Marshal.SizeOf(shellFileInfo), fileFlags);

			Icon returnFolderIcon = (Icon)Icon.FromHandle(shellFileInfo.hIcon).Clone();  //we want it as an *Icon
			Win32.DestroyIcon(shellFileInfo.hIcon); //Now destroy the icon to release from memory
			return returnFolderIcon;
		}
	}
}
