// Stand-in for the DevExpress WinForms suite (DevExpress.XtraGrid view options, appearances and event data), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>Base of the option sets; raises Changed when an option changes.</summary>
	public class ViewOptionsBase
	{
		internal event EventHandler Changed;

		/// <summary>Sets an option and reports the change.</summary>
		protected void Set<T>(ref T aField, T aValue)
		{
			if (EqualityComparer<T>.Default.Equals(aField, aValue)) return;
			aField = aValue;
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>When the filter panel shows.</summary>
	public enum ShowFilterPanelMode { Default, ShowAlways, Never }

	/// <summary>Data of FocusedRowChanged.</summary>
	public class FocusedRowChangedEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public FocusedRowChangedEventArgs(int aPrevFocusedRowHandle, int aFocusedRowHandle) { PrevFocusedRowHandle = aPrevFocusedRowHandle; FocusedRowHandle = aFocusedRowHandle; }
		/// <summary>Row focused before.</summary>
		internal int PrevFocusedRowHandle { get; private set; }
		/// <summary>Row focused now.</summary>
		public int FocusedRowHandle { get; private set; }
	}

	/// <summary>Handler of FocusedRowChanged.</summary>
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	/// <summary>Data of FocusedColumnChanged.</summary>
	public class FocusedColumnChangedEventArgs : EventArgs
	{
	}

	/// <summary>Handler of FocusedColumnChanged.</summary>
	public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

	/// <summary>Data of a custom draw event of a whole element: where to draw, and whether it was drawn.</summary>
	public class RowObjectCustomDrawEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public RowObjectCustomDrawEventArgs(Graphics aGraphics, Rectangle aBounds) { Graphics = aGraphics; Bounds = aBounds; }
		/// <summary>Surface to draw on.</summary>
		public Graphics Graphics { get; private set; }
		/// <summary>Bounds of the element.</summary>
		public Rectangle Bounds { get; private set; }
		/// <summary>Set when the handler drew the element.</summary>
		public bool Handled { get; set; }
	}

	/// <summary>Handler of CustomDrawFooter.</summary>
	public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

	/// <summary>Named styles of a view (each name maps to a style name; an unset name maps to itself).</summary>
	public class ViewStyleCollection
	{
		private readonly Dictionary<string, string> _styles = new Dictionary<string, string>();

		/// <summary>The style used for <paramref name="aName"/>.</summary>
		public string this[string aName]
		{
			get { string style; return _styles.TryGetValue(aName, out style) ? style : aName; }
			set { _styles[aName] = value; }
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	using DevExpress.XtraGrid.Views.Base;

	/// <summary>How the focused cell is framed.</summary>
	public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

	/// <summary>When group footers show.</summary>
	public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

	/// <summary>Which grid menu is about to show.</summary>
	public enum GridMenuType { User, Summary, Column, Group, Row }

	/// <summary>Whether a row is on screen.</summary>
	public enum RowVisibleState { Visible, Partially, Hidden }

	/// <summary>Behaviour options.</summary>
	public class GridOptionsBehavior : ViewOptionsBase
	{
		private bool _editable = true;
		/// <summary>Typing searches the focused column.</summary>
		public bool AllowIncrementalSearch { get; set; }
		/// <summary>An editor selects its text when it opens.</summary>
		public bool AutoSelectAllInEditor { get; set; } = true;
		/// <summary>Cells can be edited.</summary>
		public bool Editable { get { return _editable; } set { Set(ref _editable, value); } }
	}

	/// <summary>Navigation options.</summary>
	public class GridOptionsNavigation : ViewOptionsBase
	{
		/// <summary>A new row gets the focus.</summary>
		public bool AutoFocusNewRow { get; set; }
		/// <summary>Arrow keys move between rows from the first or last cell.</summary>
		public bool AutoMoveRowFocus { get; set; } = true;
		/// <summary>Enter moves to the next column.</summary>
		public bool EnterMoveNextColumn { get; set; }
	}

	/// <summary>Selection options.</summary>
	public class GridOptionsSelection : ViewOptionsBase
	{
		private bool _multiSelect, _enableAppearanceFocusedRow = true;
		/// <summary>Several rows can be selected.</summary>
		public bool MultiSelect { get { return _multiSelect; } set { Set(ref _multiSelect, value); } }
		/// <summary>The focused row is painted as selected.</summary>
		public bool EnableAppearanceFocusedRow { get { return _enableAppearanceFocusedRow; } set { Set(ref _enableAppearanceFocusedRow, value); } }
		/// <summary>The focused cell is painted inverted.</summary>
		public bool InvertSelection { get; set; }
	}

	/// <summary>Display options.</summary>
	public class GridOptionsView : ViewOptionsBase
	{
		private bool _columnAutoWidth = true, _showBands = true, _showFooter, _showIndicator = true;
		/// <summary>Columns share the grid's width.</summary>
		public bool ColumnAutoWidth { get { return _columnAutoWidth; } set { Set(ref _columnAutoWidth, value); } }
		/// <summary>Band headers show above the column headers.</summary>
		public bool ShowBands { get { return _showBands; } set { Set(ref _showBands, value); } }
		/// <summary>The footer with the column summaries shows.</summary>
		public bool ShowFooter { get { return _showFooter; } set { Set(ref _showFooter, value); } }
		/// <summary>The row indicator column shows.</summary>
		public bool ShowIndicator { get { return _showIndicator; } set { Set(ref _showIndicator, value); } }
		/// <summary>The group panel shows.</summary>
		public bool ShowGroupPanel { get; set; } = true;
		/// <summary>Preview text shows under each row.</summary>
		public bool ShowPreview { get; set; }
		/// <summary>When the filter panel shows.</summary>
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
	}

	/// <summary>Customization options.</summary>
	public class GridOptionsCustomization : ViewOptionsBase
	{
		/// <summary>Columns can be filtered.</summary>
		public bool AllowFilter { get; set; } = true;
	}

	/// <summary>Printing options.</summary>
	public class GridOptionsPrint : ViewOptionsBase
	{
		/// <summary>Even rows print in their own colours.</summary>
		public bool EnableAppearanceEvenRow { get; set; }
		/// <summary>Band headers print.</summary>
		public bool PrintBandHeader { get; set; } = true;
		/// <summary>Horizontal lines print.</summary>
		public bool PrintHorzLines { get; set; } = true;
		/// <summary>Vertical lines print.</summary>
		public bool PrintVertLines { get; set; } = true;
		/// <summary>The print appearances are used.</summary>
		public bool UsePrintStyles { get; set; }
	}

	/// <summary>A set of named appearances that can be saved to and restored from a stream.</summary>
	public class AppearanceSet
	{
		internal event EventHandler Changed;

		/// <summary>Creates the appearances and listens to them.</summary>
		protected AppearanceSet()
		{
			foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
				if (property.PropertyType == typeof(AppearanceObject))
					((AppearanceObject)property.GetValue(this, null)).Changed += delegate { if (Changed != null) Changed(this, EventArgs.Empty); };
		}

		/// <summary>Writes the appearances to <paramref name="aStream"/>.</summary>
		public void SaveLayoutToStream(Stream aStream) { LayoutSerializer.SaveObject(aStream, this); }

		/// <summary>Reads the appearances from <paramref name="aStream"/>.</summary>
		public void RestoreLayoutFromStream(Stream aStream) { LayoutSerializer.RestoreObject(aStream, this); }
	}

	/// <summary>Appearances of a grid view on screen.</summary>
	public class GridViewAppearances : AppearanceSet
	{
		/// <summary>Band headers.</summary>
		public AppearanceObject BandPanel { get; } = new AppearanceObject();
		/// <summary>Band panel background.</summary>
		public AppearanceObject BandPanelBackground { get; } = new AppearanceObject();
		/// <summary>Filter buttons.</summary>
		public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
		/// <summary>Even rows.</summary>
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		/// <summary>Filter panel.</summary>
		public AppearanceObject FilterPanel { get; } = new AppearanceObject();
		/// <summary>Fixed column line.</summary>
		public AppearanceObject FixedLine { get; } = new AppearanceObject();
		/// <summary>Focused cell.</summary>
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		/// <summary>Focused row.</summary>
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		/// <summary>Footer.</summary>
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
		/// <summary>Group buttons.</summary>
		public AppearanceObject GroupButton { get; } = new AppearanceObject();
		/// <summary>Group footers.</summary>
		public AppearanceObject GroupFooter { get; } = new AppearanceObject();
		/// <summary>Group panel.</summary>
		public AppearanceObject GroupPanel { get; } = new AppearanceObject();
		/// <summary>Group rows.</summary>
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		/// <summary>Column headers.</summary>
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		/// <summary>Header panel background.</summary>
		public AppearanceObject HeaderPanelBackground { get; } = new AppearanceObject();
		/// <summary>Selected rows while the grid has no focus.</summary>
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		/// <summary>Horizontal lines.</summary>
		public AppearanceObject HorzLine { get; } = new AppearanceObject();
		/// <summary>Odd rows.</summary>
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		/// <summary>Preview text.</summary>
		public AppearanceObject Preview { get; } = new AppearanceObject();
		/// <summary>Rows.</summary>
		public AppearanceObject Row { get; } = new AppearanceObject();
		/// <summary>Selected rows.</summary>
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		/// <summary>Vertical lines.</summary>
		public AppearanceObject VertLine { get; } = new AppearanceObject();
	}

	/// <summary>Appearances of a grid view when printed.</summary>
	public class GridViewPrintAppearances : AppearanceSet
	{
		/// <summary>Band headers.</summary>
		public AppearanceObject BandPanel { get; } = new AppearanceObject();
		/// <summary>Even rows.</summary>
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		/// <summary>Filter panel.</summary>
		public AppearanceObject FilterPanel { get; } = new AppearanceObject();
		/// <summary>Footer.</summary>
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
		/// <summary>Group footers.</summary>
		public AppearanceObject GroupFooter { get; } = new AppearanceObject();
		/// <summary>Group rows.</summary>
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		/// <summary>Column headers.</summary>
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		/// <summary>Lines.</summary>
		public AppearanceObject Lines { get; } = new AppearanceObject();
		/// <summary>Odd rows.</summary>
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		/// <summary>Preview text.</summary>
		public AppearanceObject Preview { get; } = new AppearanceObject();
		/// <summary>Rows.</summary>
		public AppearanceObject Row { get; } = new AppearanceObject();
	}

	/// <summary>Data of CustomDrawFooterCell: the cell to draw, with its painter and info.</summary>
	public class FooterCellCustomDrawEventArgs : RowObjectCustomDrawEventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public FooterCellCustomDrawEventArgs(Graphics aGraphics, Rectangle aBounds, FooterCellInfoArgs aInfo, ObjectPainter aPainter)
			: base(aGraphics, aBounds)
		{
			Info = aInfo; Painter = aPainter;
		}

		/// <summary>What the cell shows.</summary>
		public FooterCellInfoArgs Info { get; private set; }
		/// <summary>The painter that draws the cell.</summary>
		public ObjectPainter Painter { get; private set; }
	}

	/// <summary>Handler of CustomDrawFooterCell.</summary>
	public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

	/// <summary>Data of ShowGridMenu.</summary>
	public class GridMenuEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public GridMenuEventArgs(GridMenuType aMenuType) { MenuType = aMenuType; }
		/// <summary>Which menu.</summary>
		public GridMenuType MenuType { get; private set; }
	}

	/// <summary>Handler of ShowGridMenu.</summary>
	public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

	/// <summary>Data of RowCellStyle: the cell and the appearance it is drawn with.</summary>
	public class RowCellStyleEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public RowCellStyleEventArgs(int aRowHandle, GridColumn aColumn, AppearanceObject aAppearance) { RowHandle = aRowHandle; Column = aColumn; Appearance = aAppearance; }
		/// <summary>Row of the cell.</summary>
		public int RowHandle { get; private set; }
		/// <summary>Column of the cell.</summary>
		public GridColumn Column { get; private set; }
		/// <summary>Appearance the cell is drawn with.</summary>
		public AppearanceObject Appearance { get; private set; }
	}

	/// <summary>Handler of RowCellStyle.</summary>
	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>Kind of element at a point of a grid.</summary>
	public enum GridHitTest { None, RowCell, Row, RowIndicator, Column, Footer }

	/// <summary>What is at a point of a grid.</summary>
	public class GridHitInfo
	{
		internal GridHitInfo(GridHitTest aHitTest) { HitTest = aHitTest; }
		/// <summary>Kind of element.</summary>
		public GridHitTest HitTest { get; private set; }
	}
}

namespace DevExpress.XtraGrid.Drawing
{
	/// <summary>What a footer cell shows: its text and appearance.</summary>
	public class FooterCellInfoArgs : ObjectInfoArgs
	{
	}
}
