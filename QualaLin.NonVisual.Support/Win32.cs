using System;
using System.Text;
using System.Runtime.InteropServices;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Provides access to a collection of Win32 WIN32 utilities.
	/// </summary>
	public class Win32
	{
		/// <summary>
		/// Layout mirrors the native find data record; field order, Pack and the fixed string
		/// lengths must not change or marshalling misreads the buffer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
		public struct FindData 
		{
			public uint dwFileAttributes;
			public FileTime ftCreationTime;
			public FileTime ftLastAccessTime;
			public FileTime ftLastWriteTime;
			public uint nFileSizeHigh;
			public uint nFileSizeLow;
			public uint dwReserved0;
			public uint dwReserved1;
			/// <summary>
			/// 260 characters matches the classic maximum path length.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string cFileName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=14)]
			public string cAlternateFileName; 
		}

		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		public struct FileTime
		{
			public uint dwLowDateTime;
			public uint dwHighDateTime;
		}

		public const int HWND_BROADCAST = 0xffff;
		public const int WM_USER = 0x400;
		public const int WM_ACTIVATEAPP = 0x001C;

		// Retrieving aSHGetFileInfo attributes
		public const uint SHGFI_ICON = 0x000000100; // get icon
		/// <summary>
		/// Flags are bit values meant to be combined; SHGFI_LARGEICON is zero and only means "no
		/// small icon flag".
		/// </summary>
		public const uint SHGFI_LINKOVERLAY = 0x000008000; // put a link overlay on icon
		public const uint SHGFI_SELECTED = 0x000010000; // show icon in selected state
		public const uint SHGFI_LARGEICON = 0x000000000; // get large icon
		public const uint SHGFI_SMALLICON = 0x000000001; // get small icon
		public const uint SHGFI_OPENICON = 0x000000002; // get open icon
		public const uint SHGFI_SHELLICONSIZE = 0x000000004; // get shell size icon
		public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010; // use passed dwFileAttribute
		// Retrieving aSHGetFileInfo display name and type attributes
		public const uint SHGFI_TYPENAME = 0x000000400; // get type name
		// Retrieving file attributes
		public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
		public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

		/// <summary>
		/// Field order and the fixed string sizes must match the native SHFILEINFO, since its
		/// marshalled size is passed to SHGetFileInfo.
		/// </summary>
		public struct SHFILEINFO 
		{
			public IntPtr hIcon; // Actual icon of the selected file
			public int iIcon; // Index of the icon
			public uint dwAttributes; // File attributes
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string szDisplayName; // File display name
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
			public string szTypeName; // File type name
		}
		[DllImport("user32")]
		public static extern int SendMessage(IntPtr hwnd, int msg, int wparam, int lparam);
		[DllImport("user32")]
		public static extern bool PostMessage(IntPtr hwnd, int msg, int wparam, int lparam);
		[DllImport("user32")]
		public static extern int RegisterWindowMessage(string msgString);
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError=true)]
		public static extern uint GetLongPathName(string shortPath, System.Text.StringBuilder longPath, uint bufferSize);
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError=true)]
		public static extern int GetShortPathName(string longPath, System.Text.StringBuilder shortPath, uint bufferSize);
		[DllImport("shell32.dll")]
		public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
		[DllImport("user32.dll")]
		public static extern IntPtr DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// Converts the short path to its full length, if it is in its Short 8.3 format.
		/// </summary>
		/// <param name="aShortPath">short path to convert</param>
		/// <returns>converted long path</returns>
		public static string ConvertShortToLongPath(string aShortPath)
		{
			// The result is capped at 256 characters; the return value of GetLongPathName is
			// ignored, so a failed or oversized conversion yields an empty string.
			System.Text.StringBuilder longPath = new System.Text.StringBuilder (256);
			GetLongPathName (aShortPath, longPath, (uint)longPath.Capacity);
			return longPath.ToString();
		}

		public static string ConvertLongToShortPath(string aLongPath)
		{
			// Same 256 character limit and ignored return value as the long path conversion.
			System.Text.StringBuilder shortPath = new System.Text.StringBuilder (256);
			GetShortPathName (aLongPath, shortPath, (uint)shortPath.Capacity);
			return shortPath.ToString();
		}
	}


}
