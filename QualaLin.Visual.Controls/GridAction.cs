/*
 * Wraps one DevExpress toolbar BarItem as a grid action such as Add, Edit or Refresh. Caption,
 * hint and visibility are mirrored onto the bar item, and the action type picks the default
 * caption and hint. Those defaults, and the security attribute given to the constructor, are kept
 * so that the designer serializes only changed values and can reset them through the
 * ShouldSerialize and Reset methods. Enabled may be written only in design mode or before the
 * grid's EndInit. After that, enabled state changes only through SetEnabled, and reading
 * IsEventHandled runs the Click handlers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.XtraBars;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Summary description for GridAction.
	/// </summary>
	[DesignTimeVisible(false)]
	public sealed class GridAction : Component
	{
		private string _caption;
		private string _hint;
		/// <summary>
		/// Defaults from Initialize; ShouldSerializeCaption/Hint and ResetCaption/Hint compare
		/// against or restore these.
		/// </summary>
		private string _tagCaption;
		private string _tagHint;
		private BarItem _barItem;
		private bool _isEnabledStateAtDesignTime;
		private QualaLinGrid _qualaLinGrid;
		private GridActionEnum _gridActionType;
		private SecurityAttributeEnum _requiredSecurityAttribute;
		/// <summary>
		/// Holds the constructor's attribute so only a changed RequiredSecurityAttribute is written
		/// by the designer.
		/// </summary>
		private SecurityAttributeEnum _defaultRequiredSecurityAttribute;
		/// <summary>
		/// The Click event's add and remove accessors combine into this delegate, and
		/// IsEventHandled invokes it.
		/// </summary>
		public EventHandler _click;
		
		[Category("QualaLin"), Description("Fires when click events are generated from the Grid Toolbar.")]
		public event EventHandler Click
		{
			add { _click = (EventHandler) Delegate.Combine(_click, value); }
			remove { _click = (EventHandler) Delegate.Remove(_click, value); }
		}

		[Browsable(false)]
		public bool IsEventHandled
		{
			// Reading this has a side effect: when the action is enabled and has at least one
			// handler, every Click handler runs with null EventArgs and true is returned;
			// otherwise nothing runs and false is returned.
			get
			{
				bool isHandledByEvents = true;

				if (Enabled && _click != null)
					_click(this, null);
				else
					isHandledByEvents = false;

				return isHandledByEvents;
			}
		}
		
		bool _isButtonVisible=  false;
		bool _isEnabled = false;
		/// <summary>
		/// _barItem must be assigned before the switch, because Initialize sets Hint, which writes
		/// to the bar item. An action type not listed in the switch leaves caption and hint null.
		/// </summary>
		public GridAction(GridActionEnum aGridActionType, SecurityAttributeEnum aRequiredSecurityAttribute, BarItem aDevExpressToolBarButton, QualaLinGrid aQualaLinGrid)
		{
			_gridActionType = aGridActionType;
			_qualaLinGrid = aQualaLinGrid;
			_defaultRequiredSecurityAttribute = _requiredSecurityAttribute = aRequiredSecurityAttribute;
			_barItem = aDevExpressToolBarButton;

			switch (aGridActionType)
			{
				case GridActionEnum.Add:
					Initialize("Add", "Press Ins to add a new row.");
					break;
				case GridActionEnum.Edit:
					Initialize("Edit", "Double click row or press Enter to edit row.");
					break;
				case GridActionEnum.Remove:
					Initialize("Remove", "Press Ctrl-Del to remove row.");
					break;
				case GridActionEnum.Copy:
					Initialize("Copy", "Copy this row.");
					break;
				case GridActionEnum.Save:
					Initialize("Save", "Save Changes.");
					break;
				case GridActionEnum.Refresh:
					Initialize("Refresh", "Press F5 to refresh grid.");
					break;
			}
		}

		private void Initialize(string aCaption, string aHint)
		{
			_caption = _tagCaption = aCaption;
			// Hint goes through its property, so the bar item's hint is updated, while _caption is
			// set as a field and the bar item's caption is left unchanged.
			Hint = _tagHint = aHint;
		}

		/// <summary>
		/// Dropping _click here also releases every subscriber held by the Click event.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_click = null;
				_qualaLinGrid = null;
				_barItem = null;
			}

			base.Dispose (disposing);
		}

		[Browsable(false)]
		public GridActionEnum GridActionType
		{
			get { return _gridActionType; }
		}
		[Description("Specifies the security attribute required for this action to be used.")]
		public SecurityAttributeEnum RequiredSecurityAttribute
		{
			get { return _requiredSecurityAttribute; }
			set { _requiredSecurityAttribute = value; }
		}
		[Description("Sets the caption for the button.")]
		public string Caption
		{
			get { return _caption; }
			set 
			{
				_caption = value; 
				_barItem.Caption = value;
			}
		}
		[Description("Sets the hint description for the button.")]
		public string Hint
		{
			get { return _hint; }
			set 
			{
				_hint = value;
				_barItem.Hint = value;
			}
		}
		/// <summary>
		/// The designer finds ShouldSerializeX and ResetX methods by name, so these private methods
		/// still drive serialization and the Reset menu item.
		/// </summary>
		private bool ShouldSerializeRequiredSecurityAttribute()
		{
			return _defaultRequiredSecurityAttribute != _requiredSecurityAttribute;
		}
		private bool ShouldSerializeCaption()
		{
			return Caption != _tagCaption;
		}
		private bool ShouldSerializeHint()
		{
			return Hint != _tagHint;
		}
		private void ResetCaption()
		{
			Caption = _tagCaption;
		}
		private void ResetHint()
		{
			Hint = _tagHint;
		}

		[Description("Controls the buttons Visibility on the Toolbar."), DefaultValue(false)]
		public bool IsButtonVisible
		{
			get { return _isButtonVisible; }
			set
			{
				_isButtonVisible = value;
				// False maps to Never, which hides the item entirely rather than only at some
				// times.
				_barItem.Visibility = (value ? BarItemVisibility.Always : BarItemVisibility.Never); 
			}
		}
		
		/// <summary>
		/// Unlike the Enabled setter, this has no design-time guard and leaves
		/// _isEnabledStateAtDesignTime unchanged, so EnabledStateAtDesignTime keeps the value set
		/// before EndInit.
		/// </summary>
		internal void SetEnabled(bool aValue)
		{
			_isEnabled = _barItem.Enabled = aValue;
		}

		internal bool EnabledStateAtDesignTime
		{
			get { return _isEnabledStateAtDesignTime; }
		}

		[DefaultValue(false), Description("Controls the buttons Enabled state on the Toolbar.")]
		public bool Enabled 
		{
			get { return _isEnabled; }
			set
			{
				// This reduces to DesignMode || !IsISupportInitalizeEndInitCalled, so writes from
				// the designer or from InitializeComponent before EndInit succeed, and any later
				// write throws.
				if (_qualaLinGrid.DesignMode || (!_qualaLinGrid.DesignMode && !_qualaLinGrid.IsISupportInitalizeEndInitCalled))
				{
					_isEnabledStateAtDesignTime = value;
					_isEnabled = _barItem.Enabled = value; 
				}
				else
					throw new ApplicationException("You cannot modify the enabled state at runtime. Use the RefreshGridActionState event handler on QualaLinGrid.GridActions instead.");
			}
		}
	}
}
