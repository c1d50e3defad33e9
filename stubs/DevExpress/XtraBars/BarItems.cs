// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars items), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	/// <summary>How an item shows on a bar.</summary>
	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

	/// <summary>When an item shows.</summary>
	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

	/// <summary>Behaviour of a button item.</summary>
	public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

	/// <summary>How a static item sizes.</summary>
	public enum BarStaticItemSize { None, Content, Spring }

	/// <summary>Data of ItemClick and related events: the item and the link clicked.</summary>
	public class ItemClickEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public ItemClickEventArgs(BarItem aItem, BarItemLink aLink) { Item = aItem; Link = aLink; }
		/// <summary>The item.</summary>
		public BarItem Item { get; private set; }
		/// <summary>The link that was clicked.</summary>
		public BarItemLink Link { get; private set; }
	}

	/// <summary>Handler of ItemClick.</summary>
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	/// <summary>Data of ListItemClick: the position of the string picked.</summary>
	public class ListItemClickEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public ListItemClickEventArgs(int aIndex) { Index = aIndex; }
		/// <summary>Position of the string picked.</summary>
		public int Index { get; private set; }
	}

	/// <summary>Handler of ListItemClick.</summary>
	public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

	/// <summary>A keyboard shortcut.</summary>
	public class BarShortcut
	{
		/// <summary>Creates the shortcut.</summary>
		public BarShortcut(Keys aKey) { Key = aKey; }
		/// <summary>The keys.</summary>
		internal Keys Key { get; private set; }
	}

	/// <summary>
	/// A command shown on bars and menus. Each place it shows is a <see cref="BarItemLink"/>; each link shows as a
	/// ToolStrip item, which follows the item's caption, image, state and visibility.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class BarItem : Component
	{
		private readonly List<BarItemLink> _links = new List<BarItemLink>();
		private string _caption = string.Empty, _hint;
		private bool _enabled = true;
		private BarItemVisibility _visibility;
		private BarItemPaintStyle _paintStyle;
		private Image _glyph;
		private int _imageIndex = -1;

		/// <summary>Raised when a link of the item is clicked.</summary>
		public event ItemClickEventHandler ItemClick;

		/// <summary>The manager whose Items hold the item.</summary>
		internal BarManager Manager { get; set; }
		/// <summary>Name of the item.</summary>
		public string Name { get; set; }
		/// <summary>Identifier within the manager.</summary>
		public int Id { get; set; }
		/// <summary>Category of the item.</summary>
		public Guid CategoryGuid { get; set; }
		/// <summary>Description shown while customizing.</summary>
		public string Description { get; set; }
		/// <summary>User data.</summary>
		public object Tag { get; set; }
		/// <summary>A tool tip of several lines.</summary>
		public SuperToolTip SuperTip { get; set; }

		/// <summary>Text of the item.</summary>
		public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; UpdateLinks(); } }
		/// <summary>Tool tip text.</summary>
		public string Hint { get { return _hint; } set { _hint = value; UpdateLinks(); } }
		/// <summary>Whether the item can be clicked.</summary>
		public bool Enabled { get { return _enabled; } set { _enabled = value; UpdateLinks(); } }
		/// <summary>When the item shows.</summary>
		public BarItemVisibility Visibility { get { return _visibility; } set { _visibility = value; UpdateLinks(); } }
		/// <summary>Text, image or both.</summary>
		public BarItemPaintStyle PaintStyle { get { return _paintStyle; } set { _paintStyle = value; UpdateLinks(); } }
		/// <summary>Image of the item.</summary>
		public Image Glyph { get { return _glyph; } set { _glyph = value; UpdateLinks(); } }
		/// <summary>Position of the image in the manager's Images.</summary>
		public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; UpdateLinks(); } }

		/// <summary>The places the item shows.</summary>
		[Browsable(false)]
		public System.Collections.ObjectModel.ReadOnlyCollection<BarItemLink> Links { get { return _links.AsReadOnly(); } }

		internal void AddLink(BarItemLink aLink) { _links.Add(aLink); }
		internal void RemoveLink(BarItemLink aLink) { _links.Remove(aLink); }

		/// <summary>Whether the item shows at run time.</summary>
		internal bool IsVisible { get { return _visibility == BarItemVisibility.Always || _visibility == BarItemVisibility.OnlyInRuntime; } }

		/// <summary>The image: the glyph, else the manager's image at ImageIndex.</summary>
		internal Image Image
		{
			get
			{
				if (_glyph != null) return _glyph;
				ImageList images = Manager == null ? null : Manager.Images as ImageList;
				return images != null && _imageIndex >= 0 && _imageIndex < images.Images.Count ? images.Images[_imageIndex] : null;
			}
		}

		/// <summary>Refreshes every shown link.</summary>
		internal void UpdateLinks()
		{
			foreach (BarItemLink link in _links.ToArray()) link.UpdateShown();
		}

		/// <summary>Creates the ToolStrip item of a link, on a bar or in a menu.</summary>
		internal virtual ToolStripItem CreateToolStripItem(BarItemLink aLink, bool aInMenu)
		{
			ToolStripItem item = aInMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Click += delegate { OnLinkClicked(aLink); };
			return item;
		}

		/// <summary>Shows the item's state on one ToolStrip item.</summary>
		internal virtual void UpdateToolStripItem(ToolStripItem aItem, BarItemLink aLink, bool aInMenu)
		{
			aItem.Text = _caption;
			aItem.ToolTipText = _hint ?? (SuperTip == null ? null : SuperTip.ToText());
			aItem.Enabled = _enabled;
			aItem.Visible = IsVisible;
			aItem.Image = Image;
			bool captionOnly = _paintStyle == BarItemPaintStyle.Caption || Image == null;
			bool glyphOnly = !aInMenu && (_paintStyle == BarItemPaintStyle.Standard || _paintStyle == BarItemPaintStyle.CaptionInMenu) && Image != null;
			aItem.DisplayStyle = captionOnly ? ToolStripItemDisplayStyle.Text : glyphOnly ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
		}

		/// <summary>Runs a click of <paramref name="aLink"/>: the item's ItemClick, then its container's manager's.</summary>
		internal virtual void OnLinkClicked(BarItemLink aLink)
		{
			ItemClickEventArgs args = new ItemClickEventArgs(this, aLink);
			if (ItemClick != null) ItemClick(this, args);
			BarManager manager = aLink != null && aLink.Manager != null ? aLink.Manager : Manager;
			if (manager != null) manager.RaiseItemClick(args);
		}
	}

	/// <summary>Base of the button items.</summary>
	public class BarBaseButtonItem : BarItem
	{
		private bool _down;
		private BarButtonStyle _buttonStyle;

		/// <summary>Raised when Down changed.</summary>
		public event ItemClickEventHandler DownChanged;
		/// <summary>Raised when a link is pressed, before ItemClick.</summary>
		public event ItemClickEventHandler ItemPress;

		/// <summary>Plain button or check button.</summary>
		public BarButtonStyle ButtonStyle { get { return _buttonStyle; } set { _buttonStyle = value; UpdateLinks(); } }
		/// <summary>Whether a check button can be released by clicking it again.</summary>
		public bool AllowAllUp { get; set; }

		/// <summary>Whether a check button is pressed.</summary>
		public bool Down
		{
			get { return _down; }
			set
			{
				if (_down == value) return;
				_down = value;
				UpdateLinks();
				if (DownChanged != null) DownChanged(this, new ItemClickEventArgs(this, null));
			}
		}

		internal override void UpdateToolStripItem(ToolStripItem aItem, BarItemLink aLink, bool aInMenu)
		{
			base.UpdateToolStripItem(aItem, aLink, aInMenu);
			bool check = _buttonStyle == BarButtonStyle.Check || _buttonStyle == BarButtonStyle.CheckDropDown;
			if (aItem is ToolStripButton) ((ToolStripButton)aItem).Checked = check && _down;
			if (aItem is ToolStripMenuItem) ((ToolStripMenuItem)aItem).Checked = check && _down;
		}

		internal override void OnLinkClicked(BarItemLink aLink)
		{
			if (ItemPress != null) ItemPress(this, new ItemClickEventArgs(this, aLink));
			if (_buttonStyle == BarButtonStyle.Check || _buttonStyle == BarButtonStyle.CheckDropDown) Down = !_down;
			base.OnLinkClicked(aLink);
		}
	}

	/// <summary>A button (or check button) item.</summary>
	public class BarButtonItem : BarBaseButtonItem
	{
		private BarShortcut _itemShortcut;

		/// <summary>Whether the button opens a dropdown.</summary>
		public bool ActAsDropDown { get; set; }

		/// <summary>Keyboard shortcut (shown and handled by menu links).</summary>
		public BarShortcut ItemShortcut { get { return _itemShortcut; } set { _itemShortcut = value; UpdateLinks(); } }

		internal override void UpdateToolStripItem(ToolStripItem aItem, BarItemLink aLink, bool aInMenu)
		{
			base.UpdateToolStripItem(aItem, aLink, aInMenu);
			ToolStripMenuItem menuItem = aItem as ToolStripMenuItem;
			if (menuItem != null && _itemShortcut != null && ToolStripManager.IsValidShortcut(_itemShortcut.Key)) menuItem.ShortcutKeys = _itemShortcut.Key;
		}
	}

	/// <summary>A text (or status) item.</summary>
	public class BarStaticItem : BarItem
	{
		private Font _ownFont;
		private bool _useOwnFont;

		/// <summary>How the item sizes.</summary>
		public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
		/// <summary>Border of the item.</summary>
		public BorderStyles Border { get; set; }
		/// <summary>Space before the text.</summary>
		public int LeftIndent { get; set; }
		/// <summary>Space after the text.</summary>
		public int RightIndent { get; set; }
		/// <summary>Alignment of the text.</summary>
		public StringAlignment TextAlignment { get; set; }
		/// <summary>Width when AutoSize is None.</summary>
		public int Width { get; set; }
		/// <summary>Font used when UseOwnFont is set.</summary>
		public Font OwnFont { get { return _ownFont; } set { _ownFont = value; UpdateLinks(); } }
		/// <summary>Whether OwnFont is used.</summary>
		public bool UseOwnFont { get { return _useOwnFont; } set { _useOwnFont = value; UpdateLinks(); } }

		internal override ToolStripItem CreateToolStripItem(BarItemLink aLink, bool aInMenu) { return new ToolStripLabel(); }

		internal override void UpdateToolStripItem(ToolStripItem aItem, BarItemLink aLink, bool aInMenu)
		{
			base.UpdateToolStripItem(aItem, aLink, aInMenu);
			if (_useOwnFont && _ownFont != null) aItem.Font = _ownFont;
			aItem.Margin = new Padding(LeftIndent, aItem.Margin.Top, RightIndent, aItem.Margin.Bottom);
			aItem.TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
			if (AutoSize == BarStaticItemSize.None && Width > 0) { aItem.AutoSize = false; aItem.Width = Width; }
		}
	}

	/// <summary>An item holding a submenu of links.</summary>
	public class BarCustomContainerItem : BarItem
	{
		private readonly BarItemLinkCollection _itemLinks;
		private readonly LinksInfo _linksPersistInfo;

		/// <summary>Raised before the submenu opens.</summary>
		public event EventHandler Popup;

		/// <summary>Creates the item.</summary>
		public BarCustomContainerItem()
		{
			_itemLinks = new BarItemLinkCollection(null);
			_linksPersistInfo = new LinksInfo(_itemLinks);
		}

		/// <summary>The links of the submenu.</summary>
		[Browsable(false)]
		public BarItemLinkCollection ItemLinks { get { return _itemLinks; } }
		/// <summary>The designed links of the submenu.</summary>
		public LinksInfo LinksPersistInfo { get { return _linksPersistInfo; } }

		/// <summary>Inserts <paramref name="aItem"/> before <paramref name="aBefore"/>.</summary>
		public BarItemLink InsertItem(BarItemLink aBefore, BarItem aItem) { return _itemLinks.Insert(aBefore, aItem); }

		internal override ToolStripItem CreateToolStripItem(BarItemLink aLink, bool aInMenu)
		{
			ToolStripDropDownItem item = aInMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton { ShowDropDownArrow = false };
			// Filled at once too, so that the shortcuts of its items work before it is first opened.
			FillDropDown(item.DropDownItems, aLink);
			item.DropDownOpening += delegate
			{
				if (Popup != null) Popup(this, EventArgs.Empty);
				FillDropDown(item.DropDownItems, aLink);
			};
			return item;
		}

		/// <summary>Fills a dropdown with the submenu's links.</summary>
		internal virtual void FillDropDown(ToolStripItemCollection aItems, BarItemLink aLink)
		{
			_itemLinks.Manager = aLink.Manager ?? Manager;
			_itemLinks.Show(aItems, true);
		}
	}

	/// <summary>An item that opens a submenu.</summary>
	public class BarSubItem : BarCustomContainerItem
	{
	}

	/// <summary>Base of the items whose submenu is a list.</summary>
	public class BarLinkContainerItem : BarCustomContainerItem
	{
	}

	/// <summary>An item whose submenu lists <see cref="Strings"/>; picking one raises ListItemClick.</summary>
	public class BarListItem : BarLinkContainerItem
	{
		private readonly StringCollection _strings = new StringCollection();

		/// <summary>Raised when a string is picked.</summary>
		public event ListItemClickEventHandler ListItemClick;

		/// <summary>The strings listed.</summary>
		public StringCollection Strings { get { return _strings; } }

		internal override void FillDropDown(ToolStripItemCollection aItems, BarItemLink aLink)
		{
			aItems.Clear();
			for (int i = 0; i < _strings.Count; i++)
			{
				int index = i;
				aItems.Add(_strings[i], null, delegate { if (ListItemClick != null) ListItemClick(this, new ListItemClickEventArgs(index)); });
			}
			if (aItems.Count == 0) aItems.Add(new ToolStripSeparator());
		}
	}

	/// <summary>An item showing an editor made from <see cref="Edit"/>.</summary>
	public class BarEditItem : BarItem
	{
		private object _editValue;
		private RepositoryItem _edit;

		/// <summary>Raised when the value changed.</summary>
		public event EventHandler EditValueChanged;
		/// <summary>Raised when editing in a link's editor ended (it lost the focus or Enter was pressed).</summary>
		public event ItemClickEventHandler HiddenEditor;

		/// <summary>Settings of the editor.</summary>
		public RepositoryItem Edit { get { return _edit; } set { _edit = value; UpdateLinks(); } }
		/// <summary>Height of the editor.</summary>
		public int EditHeight { get; set; }
		/// <summary>Width of the editor.</summary>
		public int Width { get; set; } = 100;
		/// <summary>Whether the editor fills the rest of the bar.</summary>
		public bool AutoFillWidth { get; set; }
		/// <summary>Whether the editor can be focused.</summary>
		public bool CanOpenEdit { get; set; } = true;
		/// <summary>Whether the item's own font is used.</summary>
		public bool UseOwnFont { get; set; }

		/// <summary>The value shown by the editors.</summary>
		public object EditValue
		{
			get { return _editValue; }
			set
			{
				if (Equals(_editValue, value)) return;
				_editValue = value;
				UpdateLinks();
				if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
			}
		}

		internal override ToolStripItem CreateToolStripItem(BarItemLink aLink, bool aInMenu)
		{
			BaseEdit editor = _edit != null ? _edit.CreateEditor() : new TextEdit();
			ToolStripControlHost host = new ToolStripControlHost(editor) { AutoSize = false };
			// The editors of one repository item share its EditValueChanged: only this link's editor's change is taken.
			editor.EditValueChanged += delegate(object aSender, EventArgs aEventArgs) { if (aSender == editor && !editor.IsUpdating) EditValue = editor.EditValue; };
			editor.Leave += delegate { RaiseHiddenEditor(aLink); };
			editor.KeyDown += delegate(object aSender, KeyEventArgs aEventArgs) { if (aEventArgs.KeyCode == Keys.Enter) RaiseHiddenEditor(aLink); };
			return host;
		}

		internal override void UpdateToolStripItem(ToolStripItem aItem, BarItemLink aLink, bool aInMenu)
		{
			aItem.Enabled = Enabled;
			aItem.Visible = IsVisible;
			aItem.ToolTipText = Hint;
			aItem.Width = aLink.Width > 0 ? aLink.Width : Width;
			if (EditHeight > 0) aItem.Height = EditHeight;
			BaseEdit editor = (BaseEdit)((ToolStripControlHost)aItem).Control;
			if (!Equals(editor.EditValue, _editValue)) editor.EditValue = _editValue;
		}

		private void RaiseHiddenEditor(BarItemLink aLink)
		{
			if (HiddenEditor != null) HiddenEditor(this, new ItemClickEventArgs(this, aLink));
		}
	}
}
