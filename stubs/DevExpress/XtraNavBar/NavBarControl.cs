// Stand-in for the DevExpress WinForms suite (DevExpress.XtraNavBar), written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
	/// <summary>How a group shows its links.</summary>
	public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, SmallIconsList, LargeIconsList, ControlContainer }

	/// <summary>Which image a group caption shows.</summary>
	public enum NavBarImage { Default, Large, Small }

	/// <summary>Paint style of a nav bar.</summary>
	public enum NavBarViewKind { Default, ExplorerBar, NavigationPane, SideBar }

	/// <summary>Data of LinkClicked: the link clicked.</summary>
	public class NavBarLinkEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public NavBarLinkEventArgs(NavBarItemLink aLink) { Link = aLink; }
		/// <summary>The link clicked.</summary>
		public NavBarItemLink Link { get; private set; }
	}

	/// <summary>Handler of LinkClicked.</summary>
	public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

	/// <summary>Colours of a nav bar's parts.</summary>
	public class NavBarAppearances
	{
		/// <summary>Background.</summary>
		public AppearanceObject Background { get; } = new AppearanceObject();
		/// <summary>Group expand buttons.</summary>
		public AppearanceObject Button { get; } = new AppearanceObject();
		/// <summary>Group bodies.</summary>
		public AppearanceObject GroupBackground { get; } = new AppearanceObject();
		/// <summary>Group captions.</summary>
		public AppearanceObject GroupHeader { get; } = new AppearanceObject();
		/// <summary>Group caption under the mouse.</summary>
		public AppearanceObject GroupHeaderHotTracked { get; } = new AppearanceObject();
		/// <summary>Group caption pressed.</summary>
		public AppearanceObject GroupHeaderPressed { get; } = new AppearanceObject();
		/// <summary>Links.</summary>
		public AppearanceObject Item { get; } = new AppearanceObject();
		/// <summary>Link under the mouse.</summary>
		public AppearanceObject ItemHotTracked { get; } = new AppearanceObject();
	}

	/// <summary>A command of a nav bar; it shows through links in groups.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class NavBarItem : Component
	{
		/// <summary>Raised when a link of the item is clicked (the sender is the item).</summary>
		public event NavBarLinkEventHandler LinkClicked;

		/// <summary>Text of the item.</summary>
		public string Caption { get; set; }
		/// <summary>Tool tip text.</summary>
		public string Hint { get; set; }
		/// <summary>Name of the item.</summary>
		public string Name { get; set; }
		/// <summary>Large image.</summary>
		public Image LargeImage { get; set; }
		/// <summary>Small image.</summary>
		public Image SmallImage { get; set; }
		/// <summary>Position of the small image in the nav bar's SmallImages.</summary>
		public int SmallImageIndex { get; set; } = -1;
		/// <summary>User data.</summary>
		public object Tag { get; set; }

		internal void RaiseLinkClicked(NavBarItemLink aLink) { if (LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs(aLink)); }
	}

	/// <summary>A link to an item in a group.</summary>
	public class NavBarItemLink
	{
		/// <summary>Creates a link to <paramref name="aItem"/>.</summary>
		public NavBarItemLink(NavBarItem aItem) { Item = aItem; }
		/// <summary>The item.</summary>
		public NavBarItem Item { get; private set; }
		/// <summary>Text of the item.</summary>
		public string Caption { get { return Item.Caption; } }
		/// <summary>The group holding the link.</summary>
		internal NavBarGroup Group { get; set; }
	}

	/// <summary>The links of a group.</summary>
	public class NavLinkCollection : Collection<NavBarItemLink>
	{
		private readonly NavBarGroup _group;

		internal NavLinkCollection(NavBarGroup aGroup) { _group = aGroup; }

		/// <summary>Adds a link to <paramref name="aItem"/>.</summary>
		public NavBarItemLink Add(NavBarItem aItem) { NavBarItemLink link = new NavBarItemLink(aItem); Add(link); return link; }
		/// <summary>Adds the links.</summary>
		public void AddRange(NavBarItemLink[] aLinks) { foreach (NavBarItemLink link in aLinks) Add(link); }

		/// <summary>Adds a link.</summary>
		protected override void InsertItem(int aIndex, NavBarItemLink aItem) { aItem.Group = _group; base.InsertItem(aIndex, aItem); _group.Changed(); }
		/// <summary>Removes a link.</summary>
		protected override void RemoveItem(int aIndex) { base.RemoveItem(aIndex); _group.Changed(); }
		/// <summary>Removes every link.</summary>
		protected override void ClearItems() { base.ClearItems(); _group.Changed(); }
	}

	/// <summary>A group of links with a caption; collapsed groups hide their links.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class NavBarGroup : Component
	{
		private readonly NavLinkCollection _itemLinks;
		private bool _expanded, _visible = true;
		private string _caption;

		/// <summary>Creates the group.</summary>
		public NavBarGroup() { _itemLinks = new NavLinkCollection(this); }

		/// <summary>The nav bar of the group.</summary>
		internal NavBarControl NavBar { get; set; }
		/// <summary>Name of the group.</summary>
		public string Name { get; set; }
		/// <summary>Tool tip text.</summary>
		public string Hint { get; set; }
		/// <summary>How the links show.</summary>
		public NavBarGroupStyle GroupStyle { get; set; }
		/// <summary>Which image the caption shows.</summary>
		public NavBarImage GroupCaptionUseImage { get; set; }
		/// <summary>Small image of the caption.</summary>
		public Image SmallImage { get; set; }
		/// <summary>Position of the caption image in the nav bar's SmallImages.</summary>
		public int SmallImageIndex { get; set; } = -1;
		/// <summary>The links.</summary>
		public NavLinkCollection ItemLinks { get { return _itemLinks; } }

		/// <summary>Caption.</summary>
		public string Caption { get { return _caption; } set { _caption = value; Changed(); } }
		/// <summary>Whether the links show.</summary>
		public bool Expanded { get { return _expanded; } set { _expanded = value; Changed(); } }
		/// <summary>Whether the group shows.</summary>
		public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }

		internal void Changed() { if (NavBar != null) NavBar.LayoutGroups(); }
	}

	/// <summary>The groups of a nav bar.</summary>
	public class NavGroupCollection : Collection<NavBarGroup>
	{
		private readonly NavBarControl _navBar;

		internal NavGroupCollection(NavBarControl aNavBar) { _navBar = aNavBar; }

		/// <summary>The group of that name, or null.</summary>
		public NavBarGroup this[string aName]
		{
			get { foreach (NavBarGroup group in this) if (group.Name == aName) return group; return null; }
		}

		/// <summary>Adds the groups.</summary>
		public void AddRange(NavBarGroup[] aGroups) { foreach (NavBarGroup group in aGroups) Add(group); }

		/// <summary>Adds a group.</summary>
		protected override void InsertItem(int aIndex, NavBarGroup aItem) { aItem.NavBar = _navBar; base.InsertItem(aIndex, aItem); _navBar.LayoutGroups(); }
		/// <summary>Removes a group.</summary>
		protected override void RemoveItem(int aIndex) { base.RemoveItem(aIndex); _navBar.LayoutGroups(); }
		/// <summary>Removes every group.</summary>
		protected override void ClearItems() { base.ClearItems(); _navBar.LayoutGroups(); }
	}

	/// <summary>The items of a nav bar.</summary>
	public class NavItemCollection : Collection<NavBarItem>
	{
		private readonly NavBarControl _navBar;

		internal NavItemCollection(NavBarControl aNavBar) { _navBar = aNavBar; }

		/// <summary>Adds the items.</summary>
		public void AddRange(NavBarItem[] aItems) { foreach (NavBarItem item in aItems) Add(item); }

		/// <summary>Removes every item and its links in the groups.</summary>
		protected override void ClearItems()
		{
			foreach (NavBarGroup group in _navBar.Groups)
				for (int i = group.ItemLinks.Count - 1; i >= 0; i--)
					if (Contains(group.ItemLinks[i].Item)) group.ItemLinks.RemoveAt(i);
			base.ClearItems();
		}
	}

	/// <summary>What is at a point of a nav bar.</summary>
	public class NavBarHitInfo
	{
		internal NavBarHitInfo(NavBarGroup aGroup, NavBarItemLink aLink, bool aInGroupCaption, bool aInGroupButton)
		{
			Group = aGroup; Link = aLink; InGroupCaption = aInGroupCaption; InGroupButton = aInGroupButton;
		}

		/// <summary>The group at the point.</summary>
		public NavBarGroup Group { get; private set; }
		/// <summary>The link at the point.</summary>
		public NavBarItemLink Link { get; private set; }
		/// <summary>Whether the point is on a link.</summary>
		public bool InLink { get { return Link != null; } }
		/// <summary>Whether the point is on a group caption.</summary>
		public bool InGroupCaption { get; private set; }
		/// <summary>Whether the point is on a group's expand button.</summary>
		public bool InGroupButton { get; private set; }
	}

	/// <summary>
	/// A nav bar: draws its visible groups (caption with an expand button) and, for expanded groups, their links.
	/// Clicking a link raises LinkClicked; links can be dragged to another position.
	/// </summary>
	public class NavBarControl : ScrollableControl, ISupportInitialize
	{
		private const int BUTTON_WIDTH = 16;
		private readonly NavGroupCollection _groups;
		private readonly NavItemCollection _items;
		private readonly NavBarAppearances _appearance = new NavBarAppearances();
		private readonly ToolTip _toolTip = new ToolTip();
		private readonly List<KeyValuePair<Rectangle, object>> _layout = new List<KeyValuePair<Rectangle, object>>();
		private Font _captionFont;
		private object _hot, _tipOf;
		private NavBarItemLink _dragLink;
		private Point _dragStart;
		private int _updateCount;

		/// <summary>Raised when a link is clicked (the sender is the nav bar).</summary>
		public event NavBarLinkEventHandler LinkClicked;
		/// <summary>Raised after a group caption was drawn.</summary>
		public event CustomDrawNavBarElementEventHandler CustomDrawGroupCaption;

		/// <summary>Creates the nav bar.</summary>
		public NavBarControl()
		{
			_groups = new NavGroupCollection(this);
			_items = new NavItemCollection(this);
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			AutoScroll = true;
			AllowDrop = true;
		}

		/// <summary>The groups.</summary>
		public NavGroupCollection Groups { get { return _groups; } }
		/// <summary>The items.</summary>
		public NavItemCollection Items { get { return _items; } }
		/// <summary>Colours of the parts.</summary>
		public NavBarAppearances Appearance { get { return _appearance; } }
		/// <summary>The group shown as active.</summary>
		public NavBarGroup ActiveGroup { get; set; }
		/// <summary>Border of the nav bar.</summary>
		public BorderStyles BorderStyle { get; set; }
		/// <summary>Space between groups.</summary>
		public int ExplorerBarGroupInterval { get; set; }
		/// <summary>Space around the groups.</summary>
		public int ExplorerBarGroupOuterIndent { get; set; }
		/// <summary>Whether group captions are hidden (the links always show then).</summary>
		public bool HideGroupCaptions { get; set; }
		/// <summary>Cursor over a group caption.</summary>
		public Cursor HotTrackedGroupCursor { get; set; }
		/// <summary>Space between links.</summary>
		public int LinkInterval { get; set; }
		/// <summary>Paint style.</summary>
		public NavBarViewKind PaintStyleKind { get; set; }
		/// <summary>Small images (an ImageList).</summary>
		public object SmallImages { get; set; }
		/// <summary>View of the nav bar.</summary>
		public BaseViewInfoRegistrator View { get; set; }

		/// <summary>Stops laying out until <see cref="EndUpdate"/>.</summary>
		public void BeginUpdate() { _updateCount++; }

		/// <summary>Lays out after <see cref="BeginUpdate"/>.</summary>
		public void EndUpdate()
		{
			if (_updateCount > 0) _updateCount--;
			LayoutGroups();
		}

		/// <summary>What is at <paramref name="aPoint"/> (client coordinates).</summary>
		public NavBarHitInfo CalcHitInfo(Point aPoint)
		{
			Point point = new Point(aPoint.X - AutoScrollPosition.X, aPoint.Y - AutoScrollPosition.Y);
			foreach (KeyValuePair<Rectangle, object> part in _layout)
			{
				if (!part.Key.Contains(point)) continue;
				NavBarItemLink link = part.Value as NavBarItemLink;
				if (link != null) return new NavBarHitInfo(link.Group, link, false, false);
				NavBarGroup group = (NavBarGroup)part.Value;
				return new NavBarHitInfo(group, null, true, point.X >= part.Key.Right - BUTTON_WIDTH);
			}
			return new NavBarHitInfo(null, null, false, false);
		}

		/// <summary>Places the captions and links.</summary>
		internal void LayoutGroups()
		{
			if (_updateCount > 0) return;
			_layout.Clear();
			int indent = ExplorerBarGroupOuterIndent, y = indent, width = Math.Max(10, ClientSize.Width - 2 * indent);
			int captionHeight = Font.Height + 8;
			foreach (NavBarGroup group in _groups)
			{
				if (!group.Visible) continue;
				if (!HideGroupCaptions)
				{
					_layout.Add(new KeyValuePair<Rectangle, object>(new Rectangle(indent, y, width, captionHeight), group));
					y += captionHeight;
				}
				if (group.Expanded || HideGroupCaptions)
				{
					int linkHeight = Math.Max(Font.Height + 4, group.GroupStyle == NavBarGroupStyle.LargeIconsList || group.GroupStyle == NavBarGroupStyle.LargeIconsText ? 36 : 20);
					foreach (NavBarItemLink link in group.ItemLinks)
					{
						_layout.Add(new KeyValuePair<Rectangle, object>(new Rectangle(indent, y, width, linkHeight), link));
						y += linkHeight + LinkInterval / 4;
					}
				}
				y += ExplorerBarGroupInterval;
			}
			AutoScrollMinSize = new Size(0, y + indent);
			Invalidate();
		}

		/// <summary>Re-lays out to the new width.</summary>
		protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); LayoutGroups(); }

		/// <summary>Draws the groups and links.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			_appearance.Background.FillBackground(e.Graphics, ClientRectangle, BackColor);
			e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			foreach (KeyValuePair<Rectangle, object> part in _layout)
			{
				NavBarGroup group = part.Value as NavBarGroup;
				NavBarItemLink link = part.Value as NavBarItemLink;
				AppearanceObject appearance = group != null ? (part.Value == _hot ? _appearance.GroupHeaderHotTracked : _appearance.GroupHeader)
					: (part.Value == _hot ? _appearance.ItemHotTracked : _appearance.Item);
				if (!appearance.Options.UseBackColor && group != null) appearance = _appearance.GroupHeader;
				Rectangle bounds = part.Key;
				if (group != null) appearance.FillBackground(e.Graphics, bounds, SystemColors.ControlLight);
				Image image = group != null ? group.SmallImage ?? ImageAt(group.SmallImageIndex) : link.Item.SmallImage ?? (link.Group.GroupStyle == NavBarGroupStyle.LargeIconsList ? link.Item.LargeImage : null) ?? ImageAt(link.Item.SmallImageIndex);
				int textLeft = bounds.Left + 4;
				if (image != null)
				{
					int size = Math.Min(image.Height, bounds.Height - 4);
					e.Graphics.DrawImage(image, new Rectangle(textLeft, bounds.Top + (bounds.Height - size) / 2, size * image.Width / Math.Max(1, image.Height), size));
					textLeft += size * image.Width / Math.Max(1, image.Height) + 4;
				}
				if (_captionFont == null || _captionFont.Size != Font.Size || _captionFont.FontFamily.Name != Font.FontFamily.Name) _captionFont = new Font(Font, FontStyle.Bold);
				Font font = appearance.GetFont(group != null ? _captionFont : Font);
				Color foreColor = appearance.GetForeColor(link != null ? (part.Value == _hot ? SystemColors.HotTrack : SystemColors.ControlText) : SystemColors.ControlText);
				Rectangle textBounds = Rectangle.FromLTRB(textLeft, bounds.Top, bounds.Right - (group != null ? BUTTON_WIDTH : 0), bounds.Bottom);
				TextRenderer.DrawText(e.Graphics, group != null ? group.Caption : link.Caption, font, textBounds, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				if (group == null) continue;
				TextRenderer.DrawText(e.Graphics, group.Expanded ? "\u25B2" : "\u25BC", Font, Rectangle.FromLTRB(bounds.Right - BUTTON_WIDTH, bounds.Top, bounds.Right, bounds.Bottom), _appearance.Button.GetForeColor(foreColor), TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
				if (CustomDrawGroupCaption != null) CustomDrawGroupCaption(this, new CustomDrawNavBarElementEventArgs(e.Graphics, bounds));
			}
			e.Graphics.ResetTransform();
		}

		private Image ImageAt(int aIndex)
		{
			ImageList images = SmallImages as ImageList;
			return images != null && aIndex >= 0 && aIndex < images.Images.Count ? images.Images[aIndex] : null;
		}

		/// <summary>Tracks the part under the mouse, its cursor and tool tip, and starts dragging a link.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			NavBarHitInfo info = CalcHitInfo(e.Location);
			object hot = info.InLink ? (object)info.Link : info.InGroupCaption ? info.Group : null;
			if (hot != _hot) { _hot = hot; Invalidate(); }
			Cursor = info.InLink || (info.InGroupCaption && HotTrackedGroupCursor != null) ? (HotTrackedGroupCursor ?? Cursors.Hand) : Cursors.Default;
			if (hot != _tipOf)
			{
				_tipOf = hot;
				_toolTip.SetToolTip(this, info.InLink ? info.Link.Item.Hint : info.InGroupCaption ? info.Group.Hint : null);
			}
			if (_dragLink != null && e.Button == MouseButtons.Left && Math.Abs(e.Y - _dragStart.Y) > SystemInformation.DragSize.Height)
			{
				NavBarItemLink link = _dragLink;
				_dragLink = null;
				DoDragDrop(link, DragDropEffects.Move);
			}
		}

		/// <summary>Notes the link a drag may start from.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			NavBarHitInfo info = CalcHitInfo(e.Location);
			_dragLink = e.Button == MouseButtons.Left && info.InLink ? info.Link : null;
			_dragStart = e.Location;
		}

		/// <summary>Clears the hot part.</summary>
		protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); _hot = null; Invalidate(); }

		/// <summary>Toggles a group from its button; raises LinkClicked for a link; then MouseClick.</summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			NavBarHitInfo info = CalcHitInfo(e.Location);
			if (e.Button == MouseButtons.Left && info.InGroupButton) info.Group.Expanded = !info.Group.Expanded;
			if (e.Button == MouseButtons.Left && info.InLink)
			{
				info.Link.Item.RaiseLinkClicked(info.Link);
				if (LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs(info.Link));
			}
			base.OnMouseClick(e);
		}

		/// <summary>Accepts a dragged link.</summary>
		protected override void OnDragOver(DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(typeof(NavBarItemLink)) ? DragDropEffects.Move : DragDropEffects.None;
			base.OnDragOver(e);
		}

		/// <summary>Moves a dragged link before the link it is dropped on, then raises DragDrop.</summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			NavBarItemLink link = e.Data.GetData(typeof(NavBarItemLink)) as NavBarItemLink;
			NavBarHitInfo info = CalcHitInfo(PointToClient(new Point(e.X, e.Y)));
			if (link != null && info.InLink && info.Link != link && info.Link.Group == link.Group)
			{
				NavLinkCollection links = link.Group.ItemLinks;
				links.Remove(link);
				links.Insert(links.IndexOf(info.Link), link);
			}
			base.OnDragDrop(e);
		}

		void ISupportInitialize.BeginInit() { _updateCount++; }
		void ISupportInitialize.EndInit() { EndUpdate(); }

		/// <summary>Disposes the tool tip.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_toolTip.Dispose();
				if (_captionFont != null) _captionFont.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraNavBar.ViewInfo
{
	/// <summary>Data of a custom draw event: where to draw and on what.</summary>
	public class CustomDrawNavBarElementEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public CustomDrawNavBarElementEventArgs(Graphics aGraphics, Rectangle aRealBounds) { Graphics = aGraphics; RealBounds = aRealBounds; }
		/// <summary>Surface to draw on.</summary>
		public Graphics Graphics { get; private set; }
		/// <summary>Bounds of the element.</summary>
		public Rectangle RealBounds { get; private set; }
	}

	/// <summary>Handler of custom draw events.</summary>
	public delegate void CustomDrawNavBarElementEventHandler(object sender, CustomDrawNavBarElementEventArgs e);

	/// <summary>A view of a nav bar.</summary>
	public class BaseViewInfoRegistrator { }
	/// <summary>The explorer bar view.</summary>
	public class ExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator { }
	/// <summary>The flat view.</summary>
	public class FlatViewInfoRegistrator : BaseViewInfoRegistrator { }

}
