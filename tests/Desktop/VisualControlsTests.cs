using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using Xunit;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// Rules of QualaLin.Visual.Controls (010) that the screens use: the lookup check edit returns the
	/// checked values; the custom field edit form leaves the row as it was on Cancel. The control sits
	/// on a shown form, as on a screen.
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
		public void CustomFieldEdit_CancelAfterAWarningRestoresTheRow()
		{
			DataTable columns = new DataTable("CustomColumns");
			foreach (string name in new[] { "Name", "LongCaption", "ShortCaption", "DisplayFormat", "SummaryItemDisplayFormat", "FieldExpression", "Comment" })
				columns.Columns.Add(name, typeof(string));
			foreach (string name in new[] { "FieldTypeId", "DependencyOrder", "FormatTypeId", "SummaryItemTypeId", "HorizontalAlignmentId" })
				columns.Columns.Add(name, typeof(int));
			columns.Columns.Add("IsVisible", typeof(bool));
			columns.Rows.Add("Total", "Total Value", "Total", null, null, "Amount * 2", null, 0, 0, 0, 0, 0, true);
			UserControlCustomFields fields = new UserControlCustomFields();
			fields.Initialize(columns, new System.Collections.Specialized.NameValueCollection(), false, string.Empty);
			using (Show(fields))
			{
				// Once the edit form shows: clear the long caption, OK (the warning), then Cancel.
				Timer timer = new Timer { Interval = 100 };
				timer.Tick += delegate
				{
					Form edit = Application.OpenForms.OfType<FrmCustomFieldEdit>().FirstOrDefault(aForm => aForm.Visible);
					if (edit == null) return;
					timer.Stop();
					Control caption = edit.Controls.Find("txtLongCaption", true)[0];
					caption.Text = string.Empty;
					typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(caption, new object[] { new CancelEventArgs() });
					Assert.Throws<ApplicationException>(() => ((Button)edit.Controls.Find("btnOk", true)[0]).PerformClick());
					((Button)edit.Controls.Find("btnCancel", true)[0]).PerformClick();
				};
				timer.Start();
				fields.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(aButton => aButton.Text.Trim() == "Edit").PerformClick();

				Assert.Equal("Total Value", fields.Columns.Rows[0]["LongCaption"]);
			}
		}
	}
}
