// Stand-in for the DevExpress WinForms suite (DevExpress.XtraTab), written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
	/// <summary>Buttons in the tab header.</summary>
	[Flags]
	public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }

	/// <summary>When the header buttons show.</summary>
	public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

	/// <summary>Data of SelectedPageChanged: the page selected before and now.</summary>
	public class TabPageChangedEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public TabPageChangedEventArgs(XtraTabPage aPrevPage) { PrevPage = aPrevPage; }
		/// <summary>The page selected before (null at the first selection).</summary>
		public XtraTabPage PrevPage { get; private set; }
	}

	/// <summary>Handler of SelectedPageChanged.</summary>
	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	/// <summary>Colours of tab headers and pages.</summary>
	public class PageAppearance
	{
		/// <summary>Colours of the headers.</summary>
		public AppearanceObject Header { get; } = new AppearanceObject();
		/// <summary>Colours of the selected header.</summary>
		public AppearanceObject HeaderActive { get; } = new AppearanceObject();
		/// <summary>Colours of the page area.</summary>
		public AppearanceObject PageClient { get; } = new AppearanceObject();
	}

	/// <summary>A page of an <see cref="XtraTabControl"/> (a TabPage).</summary>
	[ToolboxItem(false)]
	public class XtraTabPage : TabPage
	{
		/// <summary>Tool tip of the page's header.</summary>
		public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
	}

	/// <summary>The pages of an <see cref="XtraTabControl"/>.</summary>
	public class XtraTabPageCollection : IEnumerable<XtraTabPage>
	{
		private readonly TabControl.TabPageCollection _pages;

		internal XtraTabPageCollection(TabControl.TabPageCollection aPages) { _pages = aPages; }

		/// <summary>Number of pages.</summary>
		public int Count { get { return _pages.Count; } }
		/// <summary>The page at <paramref name="aIndex"/>.</summary>
		public XtraTabPage this[int aIndex] { get { return (XtraTabPage)_pages[aIndex]; } }

		/// <summary>Adds a page.</summary>
		public void Add(XtraTabPage aPage) { _pages.Add(aPage); }
		/// <summary>Adds the pages.</summary>
		public void AddRange(XtraTabPage[] aPages) { _pages.AddRange(aPages); }
		/// <summary>Removes a page.</summary>
		public void Remove(XtraTabPage aPage) { _pages.Remove(aPage); }
		/// <summary>Removes every page.</summary>
		public void Clear() { _pages.Clear(); }

		/// <summary>Enumerates the pages.</summary>
		public IEnumerator<XtraTabPage> GetEnumerator() { foreach (TabPage page in _pages) yield return (XtraTabPage)page; }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>
	/// A tab control (a TabControl) that draws its headers in its page appearance's colours, can hide the headers and,
	/// with the Close header button, draws a close mark on the selected header that raises CloseButtonClick.
	/// </summary>
	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private const int CLOSE_MARK_WIDTH = 14;
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly PageAppearance _appearancePage = new PageAppearance();
		private readonly UserLookAndFeel _lookAndFeel;
		private readonly XtraTabPageCollection _tabPages;
		private XtraTabPage _shownPage;
		private TabButtons _headerButtons = TabButtons.Default;
		private DefaultBoolean _showTabHeader = DefaultBoolean.Default;

		/// <summary>Raised after another page was selected.</summary>
		public event TabPageChangedEventHandler SelectedPageChanged;
		/// <summary>Raised when the close mark of the selected header is clicked.</summary>
		public event EventHandler CloseButtonClick;

		/// <summary>Creates the control.</summary>
		public XtraTabControl()
		{
			_lookAndFeel = new UserLookAndFeel(this);
			_tabPages = new XtraTabPageCollection(base.TabPages);
			DrawMode = TabDrawMode.OwnerDrawFixed;
			ShowToolTips = true;
			EventHandler repaint = delegate { ApplyPageColours(); Invalidate(); };
			_appearancePage.Header.Changed += repaint;
			_appearancePage.HeaderActive.Changed += repaint;
			_appearancePage.PageClient.Changed += repaint;
		}

		/// <summary>Colours of the control.</summary>
		public new AppearanceObject Appearance { get { return _appearance; } }
		/// <summary>Colours of headers and pages.</summary>
		public PageAppearance AppearancePage { get { return _appearancePage; } }
		/// <summary>Paint style settings.</summary>
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		/// <summary>Border of the control.</summary>
		public BorderStyles BorderStyle { get; set; }
		/// <summary>Border of the pages.</summary>
		public BorderStyles BorderStylePage { get; set; }
		/// <summary>Name of the paint style.</summary>
		public string PaintStyleName { get; set; }
		/// <summary>When the header buttons show.</summary>
		public TabButtonShowMode HeaderButtonsShowMode { get; set; }
		/// <summary>The pages.</summary>
		public new XtraTabPageCollection TabPages { get { return _tabPages; } }

		/// <summary>Buttons in the header; Close draws the close mark.</summary>
		public TabButtons HeaderButtons
		{
			get { return _headerButtons; }
			set { _headerButtons = value; Padding = new Point(HasCloseMark ? 6 + CLOSE_MARK_WIDTH / 2 : 6, 3); Invalidate(); }
		}

		/// <summary>Whether the headers show (False hides them).</summary>
		public DefaultBoolean ShowTabHeader
		{
			get { return _showTabHeader; }
			set
			{
				_showTabHeader = value;
				bool hide = value == DefaultBoolean.False;
				base.Appearance = hide ? TabAppearance.FlatButtons : TabAppearance.Normal;
				SizeMode = hide ? TabSizeMode.Fixed : TabSizeMode.Normal;
				ItemSize = hide ? new Size(0, 1) : new Size(0, 18);
			}
		}

		/// <summary>The selected page.</summary>
		public XtraTabPage SelectedTabPage { get { return (XtraTabPage)SelectedTab; } set { SelectedTab = value; RaiseSelectedPageChanged(); } }

		/// <summary>Position of the selected page.</summary>
		public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; RaiseSelectedPageChanged(); } }

		private bool HasCloseMark { get { return (_headerButtons & TabButtons.Close) != 0; } }

		private Rectangle CloseMarkBounds(int aIndex)
		{
			Rectangle header = GetTabRect(aIndex);
			return new Rectangle(header.Right - CLOSE_MARK_WIDTH - 2, header.Top + (header.Height - CLOSE_MARK_WIDTH) / 2, CLOSE_MARK_WIDTH, CLOSE_MARK_WIDTH);
		}

		/// <summary>Draws a header in the page appearance's colours.</summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			if (e.Index < 0 || e.Index >= base.TabPages.Count) return;
			bool selected = e.Index == SelectedIndex;
			AppearanceObject appearance = selected && _appearancePage.HeaderActive.Options.UseBackColor ? _appearancePage.HeaderActive : _appearancePage.Header;
			appearance.FillBackground(e.Graphics, e.Bounds, SystemColors.Control);
			Color foreColor = (selected ? _appearancePage.HeaderActive : _appearancePage.Header).GetForeColor(SystemColors.ControlText);
			Rectangle textBounds = e.Bounds;
			if (HasCloseMark && selected)
			{
				textBounds.Width -= CLOSE_MARK_WIDTH;
				TextRenderer.DrawText(e.Graphics, "\u00D7", Font, CloseMarkBounds(e.Index), foreColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
			TextRenderer.DrawText(e.Graphics, base.TabPages[e.Index].Text, Font, textBounds, foreColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
		}

		/// <summary>Raises CloseButtonClick when the close mark is clicked.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (HasCloseMark && e.Button == MouseButtons.Left && SelectedIndex >= 0 && CloseMarkBounds(SelectedIndex).Contains(e.Location) && CloseButtonClick != null)
				CloseButtonClick(this, EventArgs.Empty);
		}

		/// <summary>Raises SelectedPageChanged.</summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			RaiseSelectedPageChanged();
		}

		/// <summary>Colours a new page.</summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			ApplyPageColours();
			if (_shownPage == null) RaiseSelectedPageChanged();
		}

		/// <summary>Notes the selection after a page was removed.</summary>
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (e.Control == _shownPage) BeginInvokeOrRun(RaiseSelectedPageChanged);
		}

		private void BeginInvokeOrRun(Action aAction)
		{
			if (IsHandleCreated) BeginInvoke(aAction); else aAction();
		}

		private void RaiseSelectedPageChanged()
		{
			XtraTabPage page = SelectedTabPage;
			if (page == _shownPage) return;
			XtraTabPage previous = _shownPage;
			_shownPage = page;
			if (SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(previous));
		}

		private void ApplyPageColours()
		{
			Color backColor = _appearancePage.PageClient.GetBackColor(Color.Empty);
			if (backColor.IsEmpty) return;
			foreach (TabPage page in base.TabPages) page.BackColor = backColor;
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}

namespace DevExpress.XtraTab.Design
{
	/// <summary>Designer of tab controls.</summary>
	public class XtraTabControlDesigner : System.Windows.Forms.Design.ControlDesigner { }
}
