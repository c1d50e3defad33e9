/*
 * Keeps each source row's documents as files in a folder built from the application directory, a
 * Documents folder, the source table's Guid and the row's key values. The list shows the files in
 * that folder, minus the pending removals, followed by the pending additions. CommitChanges copies
 * or writes the additions and deletes the removals, then reloads the row, which empties both
 * pending lists. When the viewer commits immediately, each add or remove calls CommitChanges on
 * the current row at once, so the pending lists never outlive one action. SourceDataTableGuid has
 * to be set before a row is loaded, because the folder path depends on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Controls {
	/// <summary>
	/// Shows the documents (files and web links) kept for a source row, in a folder per source
	/// table and row under the application's Documents folder. Additions and removals wait for
	/// CommitChanges, unless the viewer commits them at once (as under a grid).
	/// </summary>
	[ToolboxItem(false)]
	public class QualaLinDocumentViewer : QualaLinUserControl, IEntityDocumentsViewer, ISupportInitialize {

		#region Member Definitions

		private const string DOCUMENTS_FOLDER = "Documents";

		/// <summary>
		/// Chosen at construction only; there is no setter.
		/// </summary>
		private bool _isCommitImmediately;
		private Guid _sourceDataTableGuid;
		private bool _isEditable;
		private DocumentsViewerStyleEnum _style = DocumentsViewerStyleEnum.LargeIcons;
		private QualaLinControlBorderType _borderType = QualaLinControlBorderType.Default;
		private IAppHost _appHost;
		private bool _isConfirmAfterDocumentAdded;
		private DataRow _sourceDataRow;
		/// <summary>
		/// Entries chosen or dropped but not yet copied; their Location is the source file path or
		/// the URL.
		/// </summary>
		private List<DocumentStorageEntry> _pendingAdds = new List<DocumentStorageEntry>();
		/// <summary>
		/// Full paths of files in the row folder, taken from list item tags, that are waiting to be
		/// deleted.
		/// </summary>
		private List<string> _pendingRemoves = new List<string>();
		private Label _caption;
		private ListView _listView;
		/// <summary>
		/// Add File, Add Web Link and Remove, kept so the Opening handler can enable them together;
		/// Open is not in this array and stays enabled.
		/// </summary>
		private ToolStripItem[] _editItems;

		#endregion

		#region Construction

		/// <param name="aIsCommitImmediately">True to write each addition or removal at once; false
		/// to keep them until CommitChanges.</param>
		public QualaLinDocumentViewer(bool aIsCommitImmediately) {
			_isCommitImmediately = aIsCommitImmediately;
			_caption = new Label();
			_caption.Dock = DockStyle.Top;
			_caption.Height = 18;
			_caption.Font = AppController.Appearance.Fonts.Bold;
			_caption.Visible = false;

			_listView = new ListView();
			_listView.Dock = DockStyle.Fill;
			_listView.LargeImageList = FileIconListManager.LargeIcons;
			_listView.SmallImageList = FileIconListManager.SmallIcons;
			_listView.MultiSelect = false;
			_listView.HideSelection = false;
			_listView.Columns.Add("Name", 200);
			_listView.Columns.Add("Location", 300);
			_listView.ItemActivate += delegate { OpenSelected(); };
			_listView.DragEnter += new DragEventHandler(listView_DragEnter);
			_listView.DragDrop += new DragEventHandler(listView_DragDrop);

			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add("Open", null, delegate { OpenSelected(); });
			_editItems = new ToolStripItem[] {
				menu.Items.Add("Add File...", null, delegate { AddFile(); }),
				menu.Items.Add("Add Web Link...", null, delegate { AddWebLink(); }),
				menu.Items.Add("Remove", null, delegate { RemoveSelected(); }) };
			// Checked each time the menu opens, so a change to IsEditable or to the bound row
			// takes effect without rebuilding the menu.
			menu.Opening += delegate { foreach (ToolStripItem item in _editItems) item.Enabled = _isEditable && _sourceDataRow != null; };
			_listView.ContextMenuStrip = menu;

			// The filling list is added before the top caption so that the caption docks first and
			// the list fills whatever space remains.
			Controls.Add(_listView);
			Controls.Add(_caption);
			// Goes through the property setters rather than only the fields, so the default view
			// and border are actually applied to the list view.
			Style = _style;
			BorderType = _borderType;
		}

		#endregion

		#region IEntityDocumentsViewer Members

		public Guid SourceDataTableGuid {
			get { return _sourceDataTableGuid; }
			set { _sourceDataTableGuid = value; }
		}

		/// <summary>
		/// Allows adding (also by dropping files) and removing documents.
		/// </summary>
		public bool IsEditable {
			get { return _isEditable; }
			set { _isEditable = value; _listView.AllowDrop = value; }
		}

		public DocumentsViewerStyleEnum Style {
			get { return _style; }
			set {
				_style = value;
				// LargeIcons maps to LargeIcon and ListSimple to List; every other style falls
				// through to Details, which is the only view that shows the Location column.
				_listView.View = value == DocumentsViewerStyleEnum.LargeIcons ? View.LargeIcon : (value == DocumentsViewerStyleEnum.ListSimple ? View.List : View.Details);
			}
		}

		public QualaLinControlBorderType BorderType {
			get { return _borderType; }
			set {
				_borderType = value;
				// Any border type other than None gives a single line border.
				_listView.BorderStyle = value == QualaLinControlBorderType.None ? BorderStyle.None : BorderStyle.FixedSingle;
			}
		}

		public IAppHost AppHost {
			get { return _appHost; }
			set { _appHost = value; }
		}

		/// <summary>
		/// Text shown above the documents; hidden when empty.
		/// </summary>
		public string Caption {
			get { return _caption.Text; }
			set { _caption.Text = value; _caption.Visible = !string.IsNullOrEmpty(value); }
		}

		/// <summary>
		/// Tells the user with a message when a document has been added.
		/// </summary>
		public bool IsConfirmAfterDocumentAdded {
			get { return _isConfirmAfterDocumentAdded; }
			set { _isConfirmAfterDocumentAdded = value; }
		}

		public void Initialize(BusinessObjectIntegrator aBusinessObjectIntegrator) {
			// The integrator binds the viewer to its current entity and commits it after saving.
			aBusinessObjectIntegrator.AddToManagedDocumentStorage(this);
		}

		public void Initialize(IAppHost aAppHost, DataRow aSourceDataRow) {
			_appHost = aAppHost;
			RetrieveEntityDocuments(aSourceDataRow);
		}

		public void RetrieveEntityDocuments(DataRow aSourceDataRow) {
			_sourceDataRow = aSourceDataRow;
			_pendingAdds.Clear();
			_pendingRemoves.Clear();
			RefreshList();
		}

		/// <summary>
		/// Writes the pending additions and removals to the row's folder. The row is passed again
		/// because a new entity gets its key only when it is saved.
		/// </summary>
		public void CommitChanges(DataRow aSourceDataRow) {
			// With no row there is no folder to write to, and the pending lists are kept
			// unchanged.
			if (aSourceDataRow == null) return;
			string folder = GetRowFolder(aSourceDataRow);
			// Does nothing when the folder already exists.
			Directory.CreateDirectory(folder);
			foreach (DocumentStorageEntry entry in _pendingAdds) {
				// Copy overwrites, so a file with the same name as an existing document replaces
				// it.
				string target = Path.Combine(folder, entry.DisplayFileName);
				if (entry.EntryType == DocumentStorageEntryType.UrlLink)
					File.WriteAllText(target, "[InternetShortcut]\r\nURL=" + entry.Location + "\r\n");
				else
					File.Copy(entry.Location, target, true);
			}
			// These paths point into the folder as RefreshList read it for the row that was
			// loaded.
			foreach (string removedFile in _pendingRemoves)
				File.Delete(removedFile);
			// Rebinds to the row that was passed in and clears both pending lists, so a newly
			// saved row is shown under its new key.
			RetrieveEntityDocuments(aSourceDataRow);
		}

		#endregion

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit() {
			SuspendLayout();
		}

		void ISupportInitialize.EndInit() {
			ResumeLayout();
		}

		#endregion

		#region Internal Stuff

		private string GetRowFolder(DataRow aSourceDataRow) {
			// The row is named by its primary key values, or by its first column without a key.
			DataColumn[] keyColumns = aSourceDataRow.Table.PrimaryKey.Length > 0 ? aSourceDataRow.Table.PrimaryKey : new DataColumn[] { aSourceDataRow.Table.Columns[0] };
			// Example: primary key values 42 and 7 give the folder name "42_7"; a table without a
			// primary key is named by its first column alone.
			string[] keyValues = Array.ConvertAll(keyColumns, aColumn => Convert.ToString(aSourceDataRow[aColumn]));
			// The Guid's "N" format is 32 hex digits with no hyphens.
			return Path.Combine(Path.Combine(Path.Combine(AppController.ApplicationCurrentDirectory, DOCUMENTS_FOLDER), _sourceDataTableGuid.ToString("N")), string.Join("_", keyValues));
		}

		private void RefreshList() {
			_listView.Items.Clear();
			if (_sourceDataRow == null) return;
			string folder = GetRowFolder(_sourceDataRow);
			if (Directory.Exists(folder))
				foreach (string file in Directory.GetFiles(folder))
					if (!_pendingRemoves.Contains(file))
						AddListItem(Path.GetFileName(file), file, IsLinkFile(file));
			// Pending additions are listed after the files already on disk; any entry that is not
			// a plain file gets the link icon.
			foreach (DocumentStorageEntry entry in _pendingAdds)
				AddListItem(entry.DisplayFileName, entry.Location, entry.EntryType != DocumentStorageEntryType.File);
		}

		private static bool IsLinkFile(string aFileName) {
			// The comparison ignores case, so the ".url" files that CommitChanges writes are shown
			// as links.
			string extension = Path.GetExtension(aFileName).ToUpperInvariant();
			return extension == ".URL" || extension == ".LNK";
		}

		private void AddListItem(string aDisplayFileName, string aLocation, bool aIsLinkFile) {
			FileIconListManager.AddFileIcon(aDisplayFileName, aIsLinkFile);
			ListViewItem item = new ListViewItem(aDisplayFileName, FileIconListManager.GetFileIconIndex(aDisplayFileName, aIsLinkFile));
			item.SubItems.Add(aLocation);
			// OpenSelected and RemoveSelected read the location back from Tag, not from the
			// displayed text.
			item.Tag = aLocation;
			_listView.Items.Add(item);
		}

		private void AddDocument(DocumentStorageEntry aDocumentStorageEntry) {
			_pendingAdds.Add(aDocumentStorageEntry);
			// In immediate mode the entry is written and the list reloaded at once; otherwise it
			// only appears in the list.
			if (_isCommitImmediately)
				CommitChanges(_sourceDataRow);
			else
				RefreshList();
			// Shown once for each document, so dropping three files gives three messages.
			if (_isConfirmAfterDocumentAdded)
				AppController.MessageBox.ShowInformation(string.Format("{0} has been added.", aDocumentStorageEntry.DisplayFileName));
		}

		private void AddFile() {
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Multiselect = true;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					foreach (string fileName in dialog.FileNames)
						AddDocument(new DocumentStorageEntry(DocumentStorageEntryType.File, Path.GetFileName(fileName), fileName));
			}
		}

		private void AddWebLink() {
			string url = FrmInputUrlLink.UrlLink(FindForm());
			// A null result from the input form means the user cancelled, and nothing is added.
			if (url == null) return;
			// The http:// prefix is optional when the address is typed.
			if (url.IndexOf("://", StringComparison.Ordinal) < 0)
				url = "http://" + url;
			// The +3 skips past "://"; characters that a file name cannot hold, such as '/',
			// become '_' in the lines that follow.
			string name = url.Substring(url.IndexOf("://", StringComparison.Ordinal) + 3);
			foreach (char invalidChar in Path.GetInvalidFileNameChars())
				name = name.Replace(invalidChar, '_');
			AddDocument(new DocumentStorageEntry(DocumentStorageEntryType.UrlLink, name + ".url", url));
		}

		private void RemoveSelected() {
			if (_listView.SelectedItems.Count == 0) return;
			string location = (string)_listView.SelectedItems[0].Tag;
			// A document added but not yet committed is simply forgotten.
			if (_pendingAdds.RemoveAll(aEntry => aEntry.Location == location) == 0)
				_pendingRemoves.Add(location);
			if (_isCommitImmediately)
				CommitChanges(_sourceDataRow);
			else
				RefreshList();
		}

		private void OpenSelected() {
			if (_listView.SelectedItems.Count > 0)
				Process.Start((string)_listView.SelectedItems[0].Tag);
		}

		private void listView_DragEnter(object sender, DragEventArgs e) {
			// Shows the copy cursor only for file drops, and only when the viewer is editable and
			// bound to a row, which matches the checks the menu makes.
			e.Effect = _isEditable && _sourceDataRow != null && e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void listView_DragDrop(object sender, DragEventArgs e) {
			foreach (string fileName in (string[])e.Data.GetData(DataFormats.FileDrop))
				AddDocument(new DocumentStorageEntry(DocumentStorageEntryType.File, Path.GetFileName(fileName), fileName));
		}

		#endregion
	}
}
