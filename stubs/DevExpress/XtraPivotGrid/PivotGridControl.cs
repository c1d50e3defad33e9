// Stand-in for the DevExpress WinForms suite (DevExpress.XtraPivotGrid and the grid designers), written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraExport;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;

namespace DevExpress.XtraPivotGrid
{
	/// <summary>The cells of a pivot grid.</summary>
	public class PivotGridCells
	{
		private readonly PivotGridControl _grid;

		internal PivotGridCells(PivotGridControl aGrid) { _grid = aGrid; }

		/// <summary>Copies the selected cells to the clipboard as tab-separated text.</summary>
		public void CopySelectionToClipboard()
		{
			DataObject content = _grid.GetClipboardContent();
			if (content != null) Clipboard.SetDataObject(content);
		}
	}

	/// <summary>A pivot grid: a read-only DataGridView of its data source's fields, which can be printed and exported.</summary>
	public class PivotGridControl : DataGridView, IPrintable, IPrintContent
	{
		private readonly UserLookAndFeel _lookAndFeel;

		/// <summary>Creates the grid.</summary>
		public PivotGridControl()
		{
			_lookAndFeel = new UserLookAndFeel(this);
			ReadOnly = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
			Cells = new PivotGridCells(this);
		}

		/// <summary>Paint style settings.</summary>
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		/// <summary>The cells.</summary>
		public PivotGridCells Cells { get; private set; }

		/// <summary>Border of the grid.</summary>
		public new BorderStyles BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
			set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		/// <summary>Creates a field (column) for each field of the data source.</summary>
		public void RetrieveFields()
		{
			AutoGenerateColumns = true;
			object dataSource = DataSource;
			DataSource = null;
			DataSource = dataSource;
		}

		/// <summary>Shows a dialog to pick the shown fields.</summary>
		public void FieldsCustomization()
		{
			using (Form form = new Form { Text = "Fields", FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.CenterParent, Size = new Size(240, 320) })
			{
				CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
				foreach (DataGridViewColumn column in Columns) list.Items.Add(column.HeaderText, column.Visible);
				form.Controls.Add(list);
				form.ShowDialog(FindForm());
				for (int i = 0; i < Columns.Count; i++) Columns[i].Visible = list.GetItemChecked(i);
			}
		}

		private PrintingSystem CreatePrintingSystem()
		{
			PrintingSystem printingSystem = new PrintingSystem();
			PrintableComponentLink link = new PrintableComponentLink(printingSystem) { Component = this };
			printingSystem.Links.Add(link);
			link.CreateDocument();
			return printingSystem;
		}

		/// <summary>Prints the grid after a print dialog.</summary>
		public void Print() { using (PrintingSystem printingSystem = CreatePrintingSystem()) printingSystem.PrintDlg(); }

		/// <summary>Shows the grid's pages in a preview window.</summary>
		public void ShowPrintPreview()
		{
			using (PrintingSystem printingSystem = CreatePrintingSystem())
			using (Form form = new Form { Text = "Print Preview", Size = new Size(700, 800), StartPosition = FormStartPosition.CenterParent })
			{
				PrintControl control = new PrintControl { Dock = DockStyle.Fill, PrintingSystem = printingSystem };
				control.KeyDown += delegate(object aSender, KeyEventArgs aEventArgs)
				{
					if (aEventArgs.KeyCode == Keys.PageDown) control.SelectNextPage();
					if (aEventArgs.KeyCode == Keys.PageUp) control.SelectPrevPage();
				};
				form.Controls.Add(control);
				form.ShowDialog(FindForm());
			}
		}

		/// <summary>Writes the grid as an HTML table.</summary>
		public void ExportToHtml(string aFileName) { Export(p => p.ExportToHtml(aFileName)); }
		/// <summary>Writes the grid as a web archive (an HTML table).</summary>
		public void ExportToMht(string aFileName) { Export(p => p.ExportToHtml(aFileName)); }
		/// <summary>Writes the grid as PDF pages.</summary>
		public void ExportToPdf(string aFileName) { Export(p => p.ExportToPdf(aFileName)); }
		/// <summary>Writes the grid as an RTF table.</summary>
		public void ExportToRtf(string aFileName) { Export(p => p.ExportToRtf(aFileName)); }
		/// <summary>Writes the grid as tab-separated text.</summary>
		public void ExportToText(string aFileName) { Export(p => p.ExportToText(aFileName)); }
		/// <summary>Writes the grid as comma-separated values.</summary>
		public void ExportToXls(string aFileName, bool aUseNativeFormat) { Export(p => p.ExportToXls(aFileName, aUseNativeFormat)); }

		private void Export(Action<PrintingSystem> aExport) { using (PrintingSystem printingSystem = CreatePrintingSystem()) aExport(printingSystem); }

		/// <summary>Nothing to keep: the grid has no print settings.</summary>
		public void AcceptChanges() { }
		/// <summary>The grid has no print settings to edit.</summary>
		public bool HasPropertyEditor() { return false; }
		/// <summary>The grid has no print settings editor.</summary>
		public UserControl PropertyEditorControl { get { return null; } }

		void IPrintContent.GetTable(out string[] aHeaders, out List<string[]> aRows)
		{
			List<DataGridViewColumn> columns = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
			aHeaders = columns.Select(c => c.HeaderText).ToArray();
			aRows = Rows.Cast<DataGridViewRow>().Select(r => columns.Select(c => Convert.ToString(r.Cells[c.Index].FormattedValue)).ToArray()).ToList();
		}
	}
}

namespace DevExpress.XtraPivotGrid.Design
{
	/// <summary>A window to edit a pivot grid's properties.</summary>
	public class PivotGridEditorForm : Form
	{
		private readonly PropertyGrid _properties = new PropertyGrid { Dock = DockStyle.Fill };

		/// <summary>Creates the window.</summary>
		public PivotGridEditorForm()
		{
			Text = "Pivot Grid Designer";
			Size = new Size(420, 520);
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(_properties);
		}

		/// <summary>Edits <paramref name="aObject"/>.</summary>
		public void InitEditingObject(object aObject) { _properties.SelectedObject = aObject; }
	}
}

namespace DevExpress.XtraGrid.Design
{
	/// <summary>A window to edit a grid's view, columns and options.</summary>
	public class frmDesigner : Form
	{
		private readonly PropertyGrid _properties = new PropertyGrid { Dock = DockStyle.Fill };

		/// <summary>Creates the window.</summary>
		public frmDesigner()
		{
			Text = "Grid Designer";
			Size = new Size(420, 520);
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(_properties);
		}

		/// <summary>Edits the main view of <paramref name="aGrid"/>.</summary>
		public void InitGrid(GridControl aGrid) { _properties.SelectedObject = aGrid.MainView; }
	}
}
