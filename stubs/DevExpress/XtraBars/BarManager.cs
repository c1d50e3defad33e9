// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars.BarManager and its settings), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	/// <summary>A category of items.</summary>
	public class BarManagerCategory
	{
		/// <summary>Creates the category.</summary>
		public BarManagerCategory(string aName, Guid aGuid) { Name = aName; Guid = aGuid; }
		/// <summary>Name of the category.</summary>
		internal string Name { get; private set; }
		/// <summary>Identifier of the category.</summary>
		internal Guid Guid { get; private set; }
	}

	/// <summary>The categories of a manager.</summary>
	public class BarManagerCategoryCollection : Collection<BarManagerCategory>
	{
		/// <summary>Adds the categories.</summary>
		public void AddRange(BarManagerCategory[] aCategories) { foreach (BarManagerCategory category in aCategories) Add(category); }
	}

	/// <summary>The items of a manager.</summary>
	public class BarItems : Collection<BarItem>
	{
		private readonly BarManager _manager;

		internal BarItems(BarManager aManager) { _manager = aManager; }

		/// <summary>Adds the items.</summary>
		public void AddRange(BarItem[] aItems) { foreach (BarItem item in aItems) Add(item); }

		/// <summary>Adds an item to the manager.</summary>
		protected override void InsertItem(int aIndex, BarItem aItem)
		{
			base.InsertItem(aIndex, aItem);
			aItem.Manager = _manager;
		}
	}

	/// <summary>A control at an edge of the form that holds the bars docked there.</summary>
	[ToolboxItem(false)]
	public class BarDockControl : Control
	{
	}

	/// <summary>The dock controls of a manager.</summary>
	public class BarDockControls : Collection<BarDockControl>
	{
		private readonly BarManager _manager;

		internal BarDockControls(BarManager aManager) { _manager = aManager; }

		/// <summary>Adds a dock control and places the bars docked at its edge in it.</summary>
		protected override void InsertItem(int aIndex, BarDockControl aItem)
		{
			base.InsertItem(aIndex, aItem);
			foreach (Bar bar in _manager.Bars) _manager.PlaceBar(bar);
		}
	}

	/// <summary>Settings shared by bars.</summary>
	public class BarManagerProperties
	{
		/// <summary>Whether links highlight under the mouse.</summary>
		public bool AllowLinkLighting { get; set; } = true;
		/// <summary>Whether submenus cast a shadow.</summary>
		public bool SubmenuHasShadow { get; set; } = true;
	}

	/// <summary>Colours of the kinds of bars.</summary>
	public class BarAppearances
	{
		/// <summary>Colours of toolbars.</summary>
		public AppearanceObject Bar { get; } = new AppearanceObject();
		/// <summary>Colours of the main menu.</summary>
		public AppearanceObject MainMenu { get; } = new AppearanceObject();
		/// <summary>Colours of the status bar.</summary>
		public AppearanceObject StatusBar { get; } = new AppearanceObject();
		/// <summary>Colours of submenus.</summary>
		public MenuAppearance SubMenu { get; } = new MenuAppearance();
	}

	/// <summary>Look settings shared by bar and dock managers (a plain holder).</summary>
	[ToolboxItem(false)]
	public class BarAndDockingController : Component, ISupportInitialize
	{
		private readonly UserLookAndFeel _lookAndFeel;

		/// <summary>Creates the controller in <paramref name="aContainer"/>.</summary>
		public BarAndDockingController(IContainer aContainer)
		{
			if (aContainer != null) aContainer.Add(this);
			_lookAndFeel = new UserLookAndFeel(this);
		}

		/// <summary>Colours of the bars.</summary>
		public BarAppearances AppearancesBar { get; } = new BarAppearances();
		/// <summary>Settings of the bars.</summary>
		public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
		/// <summary>Paint style settings.</summary>
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		/// <summary>Name of the paint style.</summary>
		public string PaintStyleName { get; set; }

		/// <summary>Starts a batch of changes.</summary>
		public void BeginUpdate() { }
		/// <summary>Ends a batch of changes.</summary>
		public void EndUpdate() { }

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>
	/// Holds the bars, items and menus of a form. Once initialized (EndInit or ForceInitialize) every bar shows as a
	/// ToolStrip in the dock control at its edge (or in the form).
	/// </summary>
	[ToolboxItem(false)]
	public class BarManager : Component, ISupportInitialize
	{
		private readonly Bars _bars;
		private readonly BarItems _items;
		private readonly BarDockControls _dockControls;
		private readonly BarManagerCategoryCollection _categories = new BarManagerCategoryCollection();
		private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
		private int _initializing;
		private Control _form;

		/// <summary>Raised when a link of one of the manager's bars or menus is clicked.</summary>
		public event ItemClickEventHandler ItemClick;
		/// <summary>Raised when the close button of the main menu is clicked.</summary>
		public event EventHandler CloseButtonClick;

		/// <summary>Creates the manager.</summary>
		public BarManager() : this(null) { }

		/// <summary>Creates the manager in <paramref name="aContainer"/>.</summary>
		public BarManager(IContainer aContainer)
		{
			if (aContainer != null) aContainer.Add(this);
			_bars = new Bars(this);
			_items = new BarItems(this);
			_dockControls = new BarDockControls(this);
		}

		/// <summary>Whether users may customize the bars.</summary>
		public bool AllowCustomization { get; set; }
		/// <summary>Whether bars may be moved.</summary>
		public bool AllowMoveBarOnToolbar { get; set; }
		/// <summary>Whether the quick customization button shows.</summary>
		public bool AllowQuickCustomization { get; set; }
		/// <summary>Whether right-clicking a bar lists the toolbars.</summary>
		public bool AllowShowToolbarsPopup { get; set; }
		/// <summary>Whether bars may dock.</summary>
		public bool DockingEnabled { get; set; }
		/// <summary>Whether the main menu shows a close button.</summary>
		public bool ShowCloseButton { get; set; }
		/// <summary>Font of dock window tabs.</summary>
		public Font DockWindowTabFont { get; set; }
		/// <summary>Highest item identifier used.</summary>
		public int MaxItemId { get; set; }
		/// <summary>Shared look settings.</summary>
		public BarAndDockingController Controller { get; set; }
		/// <summary>The dock manager of the same form.</summary>
		public Docking.DockManager DockManager { get; set; }
		/// <summary>Repository of the bar editors' settings.</summary>
		public PersistentRepository ExternalRepository { get; set; }
		/// <summary>Images of the items (an ImageList).</summary>
		public object Images { get; set; }
		/// <summary>The bar that is the main menu.</summary>
		public Bar MainMenu { get; set; }
		/// <summary>The bar that is the status bar.</summary>
		public Bar StatusBar { get; set; }

		/// <summary>The control the bars belong to.</summary>
		public Control Form
		{
			get { return _form; }
			set { _form = value; foreach (Bar bar in _bars) PlaceBar(bar); }
		}

		/// <summary>The bars.</summary>
		public Bars Bars { get { return _bars; } }
		/// <summary>The items.</summary>
		public BarItems Items { get { return _items; } }
		/// <summary>The dock controls.</summary>
		public BarDockControls DockControls { get { return _dockControls; } }
		/// <summary>The item categories.</summary>
		public BarManagerCategoryCollection Categories { get { return _categories; } }
		/// <summary>Settings of the bar editors.</summary>
		public RepositoryItemCollection RepositoryItems { get { return _repositoryItems; } }

		/// <summary>Whether the designer is still setting the manager up.</summary>
		internal bool IsInitializing { get { return _initializing > 0; } }

		/// <summary>Shows every bar now.</summary>
		public void ForceInitialize()
		{
			_initializing = 0;
			foreach (Bar bar in _bars) PlaceBar(bar);
		}

		/// <summary>Shows <paramref name="aMenu"/> when <paramref name="aControl"/> is right-clicked.</summary>
		public void SetPopupContextMenu(Control aControl, PopupMenu aMenu)
		{
			aControl.ContextMenuStrip = aMenu == null ? null : aMenu.Strip;
		}

		/// <summary>Puts the bar's ToolStrip into the dock control at its edge (or the form) and shows its links.</summary>
		internal void PlaceBar(Bar aBar)
		{
			if (IsInitializing) return;
			Control target = null;
			foreach (BarDockControl dockControl in _dockControls)
				if (dockControl.Dock == aBar.BarControl.Dock) target = dockControl;
			if (target == null) target = _form;
			if (target != null && aBar.BarControl.Parent != target)
			{
				target.Controls.Add(aBar.BarControl);
				aBar.BarControl.SizeChanged += delegate { SizeDockControls(); };
			}
			aBar.Rebuild();
		}

		/// <summary>Sizes each dock control to the bars in it.</summary>
		internal void SizeDockControls()
		{
			foreach (BarDockControl dockControl in _dockControls)
			{
				int size = 0;
				foreach (Control child in dockControl.Controls)
					if (child.Visible || !dockControl.Visible) size += child.Height;
				if (dockControl.Dock == DockStyle.Top || dockControl.Dock == DockStyle.Bottom) dockControl.Height = size;
			}
		}

		internal void RaiseItemClick(ItemClickEventArgs aEventArgs) { if (ItemClick != null) ItemClick(this, aEventArgs); }

		internal void RaiseCloseButtonClick() { if (CloseButtonClick != null) CloseButtonClick(this, EventArgs.Empty); }

		void ISupportInitialize.BeginInit() { _initializing++; }

		void ISupportInitialize.EndInit()
		{
			if (_initializing > 0) _initializing--;
			if (_initializing == 0) foreach (Bar bar in _bars) PlaceBar(bar);
		}
	}
}
