// Stand-in for the DevExpress WinForms suite (DevExpress.XtraBars.Docking), written from the project's callers.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	/// <summary>Edge a panel docks to.</summary>
	public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

	/// <summary>Whether a panel shows.</summary>
	public enum DockVisibility { Visible, Hidden, AutoHide }

	/// <summary>Data of StartSizing: a resize drag that can be cancelled (the stand-in's panels have no resize drag).</summary>
	public class StartSizingEventArgs : CancelEventArgs
	{
	}

	/// <summary>Handler of StartSizing.</summary>
	public delegate void StartSizingEventHandler(object sender, StartSizingEventArgs e);

	/// <summary>What users may do with a panel.</summary>
	public class DockPanelOptions
	{
		/// <summary>May dock at the bottom.</summary>
		public bool AllowDockBottom { get; set; } = true;
		/// <summary>May fill.</summary>
		public bool AllowDockFill { get; set; } = true;
		/// <summary>May dock at the left.</summary>
		public bool AllowDockLeft { get; set; } = true;
		/// <summary>May dock at the right.</summary>
		public bool AllowDockRight { get; set; } = true;
		/// <summary>May dock at the top.</summary>
		public bool AllowDockTop { get; set; } = true;
		/// <summary>May float.</summary>
		public bool AllowFloating { get; set; } = true;
		/// <summary>Double-click floats the panel.</summary>
		public bool FloatOnDblClick { get; set; } = true;
		/// <summary>Shows the auto-hide button.</summary>
		public bool ShowAutoHideButton { get; set; } = true;
		/// <summary>Shows the close button.</summary>
		public bool ShowCloseButton { get; set; } = true;
		/// <summary>Shows the maximize button.</summary>
		public bool ShowMaximizeButton { get; set; } = true;
	}

	/// <summary>Docking settings shared by a manager's panels.</summary>
	public class DockingOptions
	{
		/// <summary>Double-click floats a panel.</summary>
		public bool FloatOnDblClick { get; set; } = true;
		/// <summary>Panels show a close button.</summary>
		public bool ShowCloseButton { get; set; } = true;
	}

	/// <summary>The client area of a <see cref="DockPanel"/>.</summary>
	[ToolboxItem(false)]
	public class ControlContainer : Panel
	{
		/// <summary>Creates the area, filling its panel.</summary>
		public ControlContainer() { Dock = DockStyle.Fill; }
	}

	/// <summary>A panel docked to an edge of its form, with a caption; it can be hidden and shown again.</summary>
	[ToolboxItem(false)]
	public class DockPanel : Panel
	{
		private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
		private DockVisibility _visibility = DockVisibility.Visible;
		private DockingStyle _dock;

		/// <summary>Creates the panel.</summary>
		public DockPanel()
		{
			Controls.Add(_caption);
			TextChanged += delegate { _caption.Text = Text; };
		}

		/// <summary>The manager of the panel.</summary>
		internal DockManager DockManager { get; set; }
		/// <summary>Identifier of the panel.</summary>
		public Guid ID { get; set; }
		/// <summary>What users may do with the panel.</summary>
		public DockPanelOptions Options { get; } = new DockPanelOptions();
		/// <summary>Edge the panel docks to when shown again.</summary>
		public DockingStyle SavedDock { get; set; }
		/// <summary>Position among the panels when shown again.</summary>
		public int SavedIndex { get; set; }
		/// <summary>Text of the panel's tab.</summary>
		public string TabText { get; set; }

		/// <summary>Edge the panel docks to.</summary>
		public new DockingStyle Dock
		{
			get { return _dock; }
			set
			{
				_dock = value;
				base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Left ? DockStyle.Left
					: value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
			}
		}

		/// <summary>Whether the panel shows; showing a panel that is not on its form puts it there.</summary>
		public DockVisibility Visibility
		{
			get { return _visibility; }
			set
			{
				_visibility = value;
				if (value != DockVisibility.Hidden && Parent == null && DockManager != null) DockManager.AddToForm(this);
				Visible = value != DockVisibility.Hidden;
			}
		}

		/// <summary>Keeps the caption outermost when the client area is added.</summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control != _caption) _caption.SendToBack();
		}
	}

	/// <summary>A set of panels.</summary>
	public class ReadOnlyPanelCollection : Collection<DockPanel>
	{
		private readonly DockManager _manager;

		internal ReadOnlyPanelCollection(DockManager aManager) { _manager = aManager; }

		/// <summary>Adds the panels.</summary>
		public void AddRange(DockPanel[] aPanels) { foreach (DockPanel panel in aPanels) Add(panel); }

		/// <summary>Adds a panel to the manager.</summary>
		protected override void InsertItem(int aIndex, DockPanel aItem)
		{
			base.InsertItem(aIndex, aItem);
			aItem.DockManager = _manager;
		}
	}

	/// <summary>Holds the dock panels of a form.</summary>
	[ToolboxItem(false)]
	public class DockManager : Component, ISupportInitialize
	{
		private readonly ReadOnlyPanelCollection _rootPanels, _hiddenPanels;
		private readonly StringCollection _topZIndexControls = new StringCollection();

		/// <summary>Raised when a panel resize starts; may cancel it.</summary>
		public event StartSizingEventHandler StartSizing;

		/// <summary>Creates the manager.</summary>
		public DockManager()
		{
			_rootPanels = new ReadOnlyPanelCollection(this);
			_hiddenPanels = new ReadOnlyPanelCollection(this);
		}

		/// <summary>Shared look settings.</summary>
		public BarAndDockingController Controller { get; set; }
		/// <summary>Docking settings of the panels.</summary>
		public DockingOptions DockingOptions { get; } = new DockingOptions();
		/// <summary>The form of the panels.</summary>
		public ContainerControl Form { get; set; }
		/// <summary>The panels docked to the form.</summary>
		public ReadOnlyPanelCollection RootPanels { get { return _rootPanels; } }
		/// <summary>The panels that are hidden.</summary>
		public ReadOnlyPanelCollection HiddenPanels { get { return _hiddenPanels; } }
		/// <summary>Type names of the form's controls that stay outside the panels (docked before them).</summary>
		public StringCollection TopZIndexControls { get { return _topZIndexControls; } }

		/// <summary>Puts a panel on the form, inside the controls named in TopZIndexControls.</summary>
		internal void AddToForm(DockPanel aPanel)
		{
			if (Form == null) return;
			Form.Controls.Add(aPanel);
			foreach (Control control in new System.Collections.ArrayList(Form.Controls))
				if (_topZIndexControls.Contains(control.GetType().FullName)) control.SendToBack();
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
