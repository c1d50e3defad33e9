using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// Rules of QualaLin.Visual.Controls (010) that the screens use: the grid shows the DataTable it
	/// is given and reports the focused row, exports its rows to CSV, the lookup check edit returns the
	/// checked values, and a button's kind picks its icon. The controls sit on a shown form, as on a screen.
	/// </summary>
	public class VisualControlsTests
	{
		public VisualControlsTests()
		{
			AppController.InitializeForTest();
		}

		private static DataTable Accounts()
		{
			DataTable table = new DataTable("Accounts");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add(1, "Savings");
			table.Rows.Add(2, "Brokerage");
			table.Rows.Add(3, "Pension");
			return table;
		}

		/// <summary>Shows the control on a form, so that it has a handle as on a screen.</summary>
		private static Form Show(Control aControl)
		{
			Form form = new Form { ShowInTaskbar = false, Size = new Size(400, 300) };
			form.Controls.Add(aControl);
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>A grid set up as a screen's designer code and Shown handler set it up (PucLayoutMigration: data from GetData, custom layout).</summary>
		private static QualaLinGrid ShownGrid(DataTable aTable, out Form aForm)
		{
			QualaLinGrid grid = new QualaLinGrid();
			((ISupportInitialize)grid).BeginInit();
			grid.Dock = DockStyle.Fill;
			grid.GridLayout.BindingName = "";
			grid.GridLayout.IsLoadDataOnInitialize = false;
			grid.GridLayout.PresentationSupplier = PresentationSupplierEnum.Custom;
			grid.GetData += (aSender, aArgs) => aArgs.DataTable = aTable;
			((ISupportInitialize)grid).EndInit();
			aForm = Show(grid);
			grid.Initialize(new AppHostAdapter(), null);
			grid.RefreshData();
			// No layout is bound, so the columns are shown as a screen shows them (PucAccountDataEdit).
			grid.ShowColumn("Id");
			grid.ShowColumn("Name");
			return grid;
		}

		[Fact]
		public void Grid_BoundToDataTable_ShowsItsRowsAndReportsTheFocusedRow()
		{
			DataTable table = Accounts();
			Form form;
			QualaLinGrid grid = ShownGrid(table, out form);
			using (form)
			{
				int reportedRowHandle = -1;
				grid.FocusedRowChanged += (aSender, aArgs) => reportedRowHandle = aArgs.FocusedRowHandle;
				Assert.Equal(3, grid.BandedGridView.DataRowCount);
				Assert.Equal(new[] { "Id", "Name" }, grid.BandedGridView.VisibleColumns.Select(c => c.FieldName));
				Assert.Equal("Brokerage", grid.BandedGridView.GetRowCellDisplayText(1, grid.BandedGridView.Columns["Name"]));

				grid.FocusedRowHandle = 2;
				Assert.Equal(2, reportedRowHandle);
				Assert.Same(table.Rows[2], grid.FocusedDataRow);
			}
		}

		[Fact]
		public void Grid_ExportToCsv_WritesTheRows()
		{
			string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
			Form form;
			QualaLinGrid grid = ShownGrid(Accounts(), out form);
			using (form)
			{
				try
				{
					// The grid menu's "Export to Text" runs this after its save dialog.
					grid.ExportToCsv(fileName);
					Assert.Equal(new[] { "\"Id\",\"Name\"", "", "\"1\",\"Savings\"", "\"2\",\"Brokerage\"", "\"3\",\"Pension\"" }, File.ReadAllLines(fileName));
				}
				finally { File.Delete(fileName); }
			}
		}

		[Fact]
		public void LookUpCheckEdit_ReturnsTheCheckedValues()
		{
			// Set up as PucAccountPerformanceMatrix's lkpAccountCategorySet, with the default ValueMember (Id) and DisplayMember (Name).
			QualaLinLookUpCheckEdit lookup = new QualaLinLookUpCheckEdit();
			((ISupportInitialize)lookup).BeginInit();
			lookup.GridLayout.BindingName = "Account.Category.Dropdown";
			lookup.GridLayout.PresentationSupplier = PresentationSupplierEnum.Custom;
			lookup.Size = new Size(124, 20);
			lookup.GetData += (aSender, aArgs) => aArgs.DataTable = Accounts();
			((ISupportInitialize)lookup).EndInit();
			using (Show(lookup))
			{
				lookup.Initialize(new AppHostAdapter(), null);
				// Open the dropdown, tick the first and last rows, close it again.
				Button dropDown = lookup.Controls.OfType<Button>().Single();
				dropDown.PerformClick();
				QualaLinGrid grid = lookup.Properties.PopupControl.Controls.OfType<QualaLinGrid>().Single();
				grid.GetDataRowByRowHandle(0)["IsSelected"] = true;
				grid.GetDataRowByRowHandle(2)["IsSelected"] = true;
				dropDown.PerformClick();

				Assert.Equal(new[] { "1", "3" }, lookup.SelectedItems.ConvertIdsToStringArray());
			}
		}

		[Fact]
		public void Button_KindPicksItsIcon()
		{
			Bitmap customImage = new Bitmap(5, 5);
			QualaLinButton button = new QualaLinButton();
			using (Show(button))
			{
				button.CustomImage = customImage;
				Assert.Same(customImage, button.Image);

				button.Kind = QualaLinButtonStyle.Back;
				// Back shows 010's "Prior" icon in place of the custom image.
				Bitmap prior = ((Icon)new ResourceManager("QualaLin.Visual.Controls.Properties.Resources", typeof(QualaLinButton).Assembly).GetObject("Prior")).ToBitmap();
				Bitmap shown = (Bitmap)button.Image;
				Assert.Equal(prior.Size, shown.Size);
				Assert.True(Enumerable.Range(0, shown.Width * shown.Height).All(i => shown.GetPixel(i % shown.Width, i / shown.Width) == prior.GetPixel(i % shown.Width, i / shown.Width)));

				button.Kind = QualaLinButtonStyle.Custom;
				Assert.Same(customImage, button.Image);
			}
		}
	}
}
