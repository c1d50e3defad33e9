// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars bars, links and menus), written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Controls;

namespace DevExpress.XtraBars
{
	/// <summary>Where a bar docks.</summary>
	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

	/// <summary>Where a bar may dock.</summary>
	[Flags]
	public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

	/// <summary>Which values of a <see cref="LinkPersistInfo"/> override the item's.</summary>
	[Flags]
	public enum BarLinkUserDefines { None = 0, Caption = 1, Width = 2 }

	/// <summary>One place an item shows: in a bar, submenu or popup menu.</summary>
	public class BarItemLink
	{
		private readonly BarItemLinkCollection _owner;
		private readonly List<KeyValuePair<ToolStripItem, bool>> _shown = new List<KeyValuePair<ToolStripItem, bool>>();
		private bool _beginGroup;

		internal BarItemLink(BarItemLinkCollection aOwner, BarItem aItem) { _owner = aOwner; Item = aItem; }

		/// <summary>The item.</summary>
		public BarItem Item { get; private set; }
		/// <summary>Caption of the item.</summary>
		public string Caption { get { return Item.Caption; } }
		/// <summary>Whether the item is enabled.</summary>
		public bool Enabled { get { return Item.Enabled; } }

		/// <summary>Whether a separator comes before the link.</summary>
		public bool BeginGroup
		{
			get { return _beginGroup; }
			set { if (_beginGroup == value) return; _beginGroup = value; _owner.OnChanged(); }
		}

		/// <summary>Width given to this link (0 = the item's).</summary>
		internal int Width { get; set; }
		/// <summary>The manager whose ItemClick a click of this link raises.</summary>
		internal BarManager Manager { get { return _owner.Manager; } }

		/// <summary>Shows the link as a new ToolStrip item.</summary>
		internal ToolStripItem Show(bool aInMenu)
		{
			ToolStripItem item = Item.CreateToolStripItem(this, aInMenu);
			_shown.Add(new KeyValuePair<ToolStripItem, bool>(item, aInMenu));
			Item.UpdateToolStripItem(item, this, aInMenu);
			return item;
		}

		/// <summary>Forgets the ToolStrip items shown in <paramref name="aItems"/>.</summary>
		internal void Forget(ToolStripItemCollection aItems)
		{
			_shown.RemoveAll(delegate(KeyValuePair<ToolStripItem, bool> aShown) { return aItems.Contains(aShown.Key) || aShown.Key.IsDisposed; });
		}

		/// <summary>Refreshes the shown ToolStrip items from the item.</summary>
		internal void UpdateShown()
		{
			foreach (KeyValuePair<ToolStripItem, bool> shown in _shown.ToArray())
				if (!shown.Key.IsDisposed) Item.UpdateToolStripItem(shown.Key, this, shown.Value);
		}
	}

	/// <summary>The links of a bar, submenu or popup menu.</summary>
	public class BarItemLinkCollection : IEnumerable<BarItemLink>
	{
		private readonly List<BarItemLink> _links = new List<BarItemLink>();
		private readonly Action _changed;

		internal BarItemLinkCollection(Action aChanged) { _changed = aChanged; }

		/// <summary>The manager whose ItemClick the links raise.</summary>
		internal BarManager Manager { get; set; }

		/// <summary>Number of links.</summary>
		public int Count { get { return _links.Count; } }
		/// <summary>The link at <paramref name="aIndex"/>.</summary>
		public BarItemLink this[int aIndex] { get { return _links[aIndex]; } }

		/// <summary>Adds a link to <paramref name="aItem"/>.</summary>
		public BarItemLink Add(BarItem aItem) { return Add(aItem, false); }

		/// <summary>Adds a link to <paramref name="aItem"/>, after a separator when <paramref name="aBeginGroup"/>.</summary>
		public BarItemLink Add(BarItem aItem, bool aBeginGroup) { return Insert(_links.Count, aItem, aBeginGroup, 0); }

		/// <summary>Inserts a link to <paramref name="aItem"/> before <paramref name="aBefore"/> (at the end when it is not here).</summary>
		public BarItemLink Insert(BarItemLink aBefore, BarItem aItem)
		{
			int index = _links.IndexOf(aBefore);
			return Insert(index < 0 ? _links.Count : index, aItem, false, 0);
		}

		internal BarItemLink Insert(int aIndex, BarItem aItem, bool aBeginGroup, int aWidth)
		{
			BarItemLink link = new BarItemLink(this, aItem);
			link.Width = aWidth;
			_links.Insert(aIndex, link);
			aItem.AddLink(link);
			if (aBeginGroup) link.BeginGroup = true;
			OnChanged();
			return link;
		}

		/// <summary>Removes every link.</summary>
		internal void Clear()
		{
			foreach (BarItemLink link in _links) link.Item.RemoveLink(link);
			_links.Clear();
			OnChanged();
		}

		internal void OnChanged() { if (_changed != null) _changed(); }

		/// <summary>Shows the links in <paramref name="aItems"/>, with separators before groups.</summary>
		internal void Show(ToolStripItemCollection aItems, bool aInMenu)
		{
			List<ToolStripItem> shown = new List<ToolStripItem>();
			foreach (ToolStripItem item in aItems) shown.Add(item);
			foreach (BarItemLink link in _links) link.Forget(aItems);
			aItems.Clear();
			foreach (ToolStripItem item in shown) item.Dispose();
			foreach (BarItemLink link in _links)
			{
				if (link.BeginGroup && aItems.Count > 0) aItems.Add(new ToolStripSeparator());
				aItems.Add(link.Show(aInMenu));
			}
			if (aItems.Count == 0 && aInMenu) aItems.Add(new ToolStripSeparator());
		}

		/// <summary>Enumerates the links.</summary>
		public IEnumerator<BarItemLink> GetEnumerator() { return _links.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return _links.GetEnumerator(); }
	}

	/// <summary>A designed link: the item, whether it starts a group and values the link overrides.</summary>
	public class LinkPersistInfo
	{
		/// <summary>Describes a link to <paramref name="aItem"/>.</summary>
		public LinkPersistInfo(BarItem aItem) : this(aItem, false) { }
		/// <summary>Describes a link to <paramref name="aItem"/> that may start a group.</summary>
		public LinkPersistInfo(BarItem aItem, bool aBeginGroup) { Item = aItem; BeginGroup = aBeginGroup; }
		/// <summary>Describes a link with the values named by <paramref name="aUserDefines"/> (only Width is applied).</summary>
		public LinkPersistInfo(BarLinkUserDefines aUserDefines, BarItem aItem, string aCaption, bool aBeginGroup, bool aIsMostRecentlyUsed, bool aIsVisible, int aWidth)
			: this(aItem, aBeginGroup)
		{
			if ((aUserDefines & BarLinkUserDefines.Width) != 0) Width = aWidth;
		}

		/// <summary>The item.</summary>
		internal BarItem Item { get; private set; }
		/// <summary>Whether a separator comes before the link.</summary>
		internal bool BeginGroup { get; private set; }
		/// <summary>Width of the link (0 = the item's).</summary>
		internal int Width { get; private set; }
	}

	/// <summary>The designed links of a bar, submenu or popup menu; each one added is linked at once.</summary>
	public class LinksInfo : Collection<LinkPersistInfo>
	{
		private readonly BarItemLinkCollection _target;

		internal LinksInfo(BarItemLinkCollection aTarget) { _target = aTarget; }

		/// <summary>Adds the designed links.</summary>
		public void AddRange(LinkPersistInfo[] aInfos) { foreach (LinkPersistInfo info in aInfos) Add(info); }

		/// <summary>Adds a designed link and links its item.</summary>
		protected override void InsertItem(int aIndex, LinkPersistInfo aItem)
		{
			base.InsertItem(aIndex, aItem);
			_target.Insert(_target.Count, aItem.Item, aItem.BeginGroup, aItem.Width);
		}

		/// <summary>Replaces the links by the designed ones.</summary>
		internal void Apply()
		{
			_target.Clear();
			foreach (LinkPersistInfo info in this) _target.Insert(_target.Count, info.Item, info.BeginGroup, info.Width);
		}
	}

	/// <summary>Options of a bar.</summary>
	public class BarOptions
	{
		internal event EventHandler Changed;
		private bool _multiLine;

		/// <summary>Whether the quick customization button shows.</summary>
		public bool AllowQuickCustomization { get; set; }
		/// <summary>Whether the drag border shows.</summary>
		public bool DrawDragBorder { get; set; }
		/// <summary>Whether a size grip shows.</summary>
		public bool DrawSizeGrip { get; set; }
		/// <summary>Whether the bar turns when docked vertically.</summary>
		public bool RotateWhenVertical { get; set; }
		/// <summary>Whether the bar takes the whole row.</summary>
		public bool UseWholeRow { get; set; }
		/// <summary>Whether links wrap onto more rows.</summary>
		public bool MultiLine { get { return _multiLine; } set { _multiLine = value; if (Changed != null) Changed(this, EventArgs.Empty); } }
	}

	/// <summary>A toolbar, main menu or status bar: its links show in a ToolStrip (<see cref="CustomBarControl"/>).</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class Bar : Component
	{
		private readonly CustomBarControl _barControl = new CustomBarControl();
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly BarOptions _optionsBar = new BarOptions();
		private readonly BarItemLinkCollection _itemLinks;
		private readonly LinksInfo _linksPersistInfo;
		private BarManager _manager;
		private bool _visible = true;
		private int _updateCount;

		/// <summary>Creates the bar.</summary>
		public Bar()
		{
			_itemLinks = new BarItemLinkCollection(Rebuild);
			_linksPersistInfo = new LinksInfo(_itemLinks);
			_barControl.GripStyle = ToolStripGripStyle.Hidden;
			_barControl.Dock = System.Windows.Forms.DockStyle.Top;
			_appearance.Changed += delegate
			{
				_appearance.ApplyTo(_barControl);
				if (_appearance.Options.UseBackColor) _barControl.RenderMode = ToolStripRenderMode.System;
			};
			_optionsBar.Changed += delegate { _barControl.LayoutStyle = _optionsBar.MultiLine ? ToolStripLayoutStyle.Flow : ToolStripLayoutStyle.HorizontalStackWithOverflow; };
		}

		/// <summary>The manager of the bar.</summary>
		[Browsable(false)]
		public BarManager Manager
		{
			get { return _manager; }
			internal set { _manager = value; _itemLinks.Manager = value; }
		}

		/// <summary>Name of the bar.</summary>
		public string BarName { get; set; }
		/// <summary>Title of the bar.</summary>
		public string Text { get; set; }
		/// <summary>Column in the dock row.</summary>
		public int DockCol { get; set; }
		/// <summary>Dock row.</summary>
		public int DockRow { get; set; }
		/// <summary>Where the bar may dock.</summary>
		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
		/// <summary>Location when floating.</summary>
		public Point FloatLocation { get; set; }
		/// <summary>Size when floating.</summary>
		public Size FloatSize { get; set; }
		/// <summary>Horizontal space between links.</summary>
		public int BarItemHorzIndent { get; set; }
		/// <summary>Vertical space between links.</summary>
		public int BarItemVertIndent { get; set; }
		/// <summary>Options.</summary>
		public BarOptions OptionsBar { get { return _optionsBar; } }
		/// <summary>Colours of the bar.</summary>
		public AppearanceObject Appearance { get { return _appearance; } }
		/// <summary>The links shown.</summary>
		[Browsable(false)]
		public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
		/// <summary>The designed links.</summary>
		public LinksInfo LinksPersistInfo { get { return _linksPersistInfo; } }

		/// <summary>Where the bar docks.</summary>
		public BarDockStyle DockStyle
		{
			get { return _barControl.Dock == System.Windows.Forms.DockStyle.Bottom ? BarDockStyle.Bottom : BarDockStyle.Top; }
			set { _barControl.Dock = value == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top; }
		}

		/// <summary>Whether the bar shows.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				_barControl.Visible = value;
				if (_manager != null) _manager.SizeDockControls();
			}
		}

		/// <summary>The ToolStrip showing the bar.</summary>
		internal CustomBarControl BarControl { get { return _barControl; } }

		/// <summary>Stops re-showing the links until <see cref="EndUpdate"/>.</summary>
		public void BeginUpdate() { _updateCount++; }

		/// <summary>Re-shows the links after <see cref="BeginUpdate"/>.</summary>
		public void EndUpdate()
		{
			if (_updateCount > 0) _updateCount--;
			Rebuild();
		}

		/// <summary>Puts back the designed links.</summary>
		public void Reset()
		{
			BeginUpdate();
			try { _linksPersistInfo.Apply(); }
			finally { EndUpdate(); }
		}

		/// <summary>Shows the links in the ToolStrip (unless updating or the manager is initializing).</summary>
		internal void Rebuild()
		{
			if (_updateCount > 0 || _manager == null || _manager.IsInitializing) return;
			_barControl.SuspendLayout();
			_itemLinks.Show(_barControl.Items, false);
			if (_manager.MainMenu == this && _manager.ShowCloseButton)
			{
				ToolStripButton close = new ToolStripButton("\u00D7") { Alignment = ToolStripItemAlignment.Right, DisplayStyle = ToolStripItemDisplayStyle.Text };
				close.Click += delegate { _manager.RaiseCloseButtonClick(); };
				_barControl.Items.Add(close);
			}
			_barControl.ResumeLayout();
			_manager.SizeDockControls();
		}
	}

	/// <summary>The bars of a manager.</summary>
	public class Bars : Collection<Bar>
	{
		private readonly BarManager _manager;

		internal Bars(BarManager aManager) { _manager = aManager; }

		/// <summary>Adds the bars.</summary>
		public void AddRange(Bar[] aBars) { foreach (Bar bar in aBars) Add(bar); }

		/// <summary>Adds a bar to the manager.</summary>
		protected override void InsertItem(int aIndex, Bar aItem)
		{
			base.InsertItem(aIndex, aItem);
			aItem.Manager = _manager;
			_manager.PlaceBar(aItem);
		}
	}

	/// <summary>Colours of a menu.</summary>
	public class MenuAppearance
	{
		/// <summary>Colours of the menu items.</summary>
		public AppearanceObject Menu { get; } = new AppearanceObject();
		/// <summary>Colours of the menu's side bar.</summary>
		public AppearanceObject MenuBar { get; } = new AppearanceObject();
	}

	/// <summary>A context menu (a ContextMenuStrip) of links.</summary>
	[ToolboxItem(false)]
	public class PopupMenu : Component, ISupportInitialize
	{
		private readonly ContextMenuStrip _strip = new ContextMenuStrip();
		private readonly BarItemLinkCollection _itemLinks;
		private readonly LinksInfo _linksPersistInfo;
		private readonly MenuAppearance _menuAppearance = new MenuAppearance();
		private BarManager _manager;

		/// <summary>Creates the menu in <paramref name="aContainer"/>.</summary>
		public PopupMenu(IContainer aContainer)
		{
			if (aContainer != null) aContainer.Add(this);
			_itemLinks = new BarItemLinkCollection(null);
			_linksPersistInfo = new LinksInfo(_itemLinks);
			_strip.Items.Add(new ToolStripSeparator());
			_strip.Opening += delegate
			{
				_menuAppearance.Menu.ApplyTo(_strip);
				_itemLinks.Show(_strip.Items, true);
			};
		}

		/// <summary>Name of the menu.</summary>
		public string Name { get; set; }
		/// <summary>Colours of the menu.</summary>
		public MenuAppearance MenuAppearance { get { return _menuAppearance; } }
		/// <summary>The links shown.</summary>
		[Browsable(false)]
		public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
		/// <summary>The designed links.</summary>
		public LinksInfo LinksPersistInfo { get { return _linksPersistInfo; } }

		/// <summary>The manager whose ItemClick the links raise.</summary>
		public BarManager Manager
		{
			get { return _manager; }
			set { _manager = value; _itemLinks.Manager = value; }
		}

		/// <summary>The menu strip.</summary>
		internal ContextMenuStrip Strip { get { return _strip; } }

		/// <summary>Removes every link.</summary>
		public void ClearLinks() { _itemLinks.Clear(); }

		/// <summary>Shows the menu at <paramref name="aScreenPoint"/>.</summary>
		public void ShowPopup(Point aScreenPoint) { _strip.Show(aScreenPoint); }

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		/// <summary>Disposes the menu strip.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) _strip.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraBars.Controls
{
	/// <summary>The ToolStrip that shows a bar.</summary>
	[ToolboxItem(false)]
	public class CustomBarControl : ToolStrip
	{
	}
}
