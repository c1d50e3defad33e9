/*
 * Keeps one shared cache of file-type icons in two parallel image lists: 16x16 and 32x32. Entries
 * are keyed by the uppercased file extension plus whether the file is a shortcut. AddFileIcon must
 * run for a name before GetFileIconIndex is asked for it. It appends the small and large icons
 * from FileIconReader together, so one index selects the same icon in both lists. Both methods
 * lock the shared hashtable while reading or writing it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls {
	public class FileIconListManager {

		#region Internal Variables
		private static ImageList _smallIcons;
		private static ImageList _largeIcons;
		private static Hashtable _fileIconIndexes;
		private static string[] _managedExtensions = {".DOC", ".XLS", ".TXT", ".GIF", ".PDF", ".HTML", ".JPG", ".MDB", ".PPT", ".PUB", ".BMP", ".WAV"}; 
		#endregion Internal Variables

		#region Constructors
		
		/// <summary>
		/// Private, so the class is reached only through its static members.
		/// </summary>
		private FileIconListManager() {
		}
		#endregion Constructors

		#region Static Controls

		#region Constructors
		/// <summary>
		/// Runs once before first use, so both lists exist with fixed image sizes before any icon
		/// is appended.
		/// </summary>
		static FileIconListManager() {
			_fileIconIndexes = new Hashtable();
			// create small icon list
			_smallIcons = new ImageList();
			_largeIcons = new ImageList();
			_smallIcons.ColorDepth = ColorDepth.Depth32Bit;
			_largeIcons.ColorDepth = ColorDepth.Depth32Bit;
			_smallIcons.ImageSize = new System.Drawing.Size(16, 16);
			_largeIcons.ImageSize = new System.Drawing.Size(32, 32);
		}
		#endregion Constructors
		
		#endregion Static Controls

		#region Internal Properties
		#region LargeIcons
		public static ImageList LargeIcons {
			get{ return _largeIcons; }
		}
		#endregion LargeIcons
		
		#region GetSmallImageListInstance
		public static ImageList SmallIcons {
			get{ return _smallIcons; }
		}
		#endregion GetSmallImageListInstance
		#endregion Internal Properties

		#region Internal Methods

		#region GetFileIconIndex
		public static int GetFileIconIndex(string aFileName, bool aIsLinkFile) {
			string indexKey = GenerateIndexKey(aFileName, aIsLinkFile); 
			object indexVal;
			lock(_fileIconIndexes) {
				indexVal = _fileIconIndexes[indexKey];
				// Throws rather than returning a default index, so a name that was never passed to
				// AddFileIcon fails here.
				if (indexVal==null) throw new ApplicationException(String.Format("An icon for file [{0}] does not exist in the image cache.", aFileName));
				return (int)indexVal;						
			}
		}
		#endregion GetFileIconIndex

		#region AddFileIcon
		public static void AddFileIcon(string aFileName, bool aIsLinkFile) {
			string indexKey = GenerateIndexKey(aFileName, aIsLinkFile); 
			string fileExtension; 
			lock(_fileIconIndexes) {
				if (!_fileIconIndexes.ContainsKey(indexKey)) {
					fileExtension = System.IO.Path.GetExtension(aFileName).ToUpper();
					// The stored index is the count before appending, so it is the position the
					// next two images take. With 3 icons cached, a new .PDF entry gets index 3 in
					// both lists.
					_fileIconIndexes.Add(indexKey, _smallIcons.Images.Count);
					_smallIcons.Images.Add(FileIconReader.GetFileIcon(aFileName, IconSize.Small, aIsLinkFile));
					_largeIcons.Images.Add(FileIconReader.GetFileIcon(aFileName, IconSize.Large, aIsLinkFile));
				}	
			}
		}
		#endregion AddFileIcon
		
		#endregion Internal Methods

		#region Private Methods

		#region GenerateIndexKey
		private static string GenerateIndexKey(string aFileName, bool aIsLinkFile) {
			// The key is the link flag then the extension, so "report.doc" gives "0.DOC", or
			// "1.DOC" as a shortcut. Any two files of one type share an entry.
			return String.Format("{0}{1}", aIsLinkFile? 1 : 0, System.IO.Path.GetExtension(aFileName).ToUpper());
		}
		#endregion GenerateIndexKey

		#region IsIconAManagedExtension
		private static bool IsIconAManagedExtension(string aFileExtension) {
			foreach(string fileExtension in _managedExtensions) {
				// Exact, case-sensitive match, so the caller must pass an uppercased extension
				// with its dot, such as ".PDF".
				if (fileExtension==aFileExtension) return true;
				}
			return false;
		}
		#endregion IsIconAManagedExtension

		#region GetManagedIcon
		private static Icon GetManagedIcon(string aFileNameExtension, IconSize aIconSize, bool aIsLinkFile) {
			// Get the icon from the manage list
			string resourceName = String.Format("QualaLin.Visual.Controls.Documents.Icons.{0}.Explorer.{1}{2}.ico", 
				aIconSize.ToString(),
				aIsLinkFile? "ShortCut" : "Normal",
				aFileNameExtension);
			// The extension keeps its leading dot, so Small, a shortcut and ".DOC" build a name
			// ending in "Small.Explorer.ShortCut.DOC.ico".
			return ResourceAssistant.GetIcon(typeof(FileIconListManager), resourceName);
		}
		#endregion GetManagedIcon

		#endregion Private Methods

	}
}
