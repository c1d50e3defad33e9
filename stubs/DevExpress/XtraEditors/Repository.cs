// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository), written from the project's callers.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// The settings and events of an editor. A standalone editor owns one; a grid column or bar item holds one and
	/// creates editors from it.
	/// </summary>
	[ToolboxItem(false)]
	public class RepositoryItem : Component, ISupportInitialize
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly AppearanceObject _appearanceDisabled = new AppearanceObject();
		private readonly AppearanceObject _appearanceFocused = new AppearanceObject();
		private readonly FormatInfo _displayFormat = new FormatInfo();
		private readonly FormatInfo _editFormat = new FormatInfo();
		private readonly UserLookAndFeel _lookAndFeel;
		private BorderStyles _borderStyle;
		private bool _readOnly;
		private bool _enabled = true;
		private int _initializing;

		/// <summary>Raised after the value of an editor made from this item changed.</summary>
		public event EventHandler EditValueChanged;
		/// <summary>Raised before the value of an editor made from this item changes; the change can be altered or cancelled.</summary>
		public event ChangingEventHandler EditValueChanging;
		/// <summary>Raised (internally) when a setting or appearance changed, so editors refresh.</summary>
		internal event EventHandler Changed;

		/// <summary>Creates the item.</summary>
		public RepositoryItem()
		{
			_lookAndFeel = new UserLookAndFeel(this);
			EventHandler appearanceChanged = delegate { RaiseChanged(); };
			_appearance.Changed += appearanceChanged;
			_appearanceDisabled.Changed += appearanceChanged;
			_appearanceFocused.Changed += appearanceChanged;
		}

		/// <summary>Name of the editor this item belongs to, as registered in <see cref="EditorRegistrationInfo"/>.</summary>
		[Browsable(false)]
		public virtual string EditorTypeName { get { return "TextEdit"; } }

		/// <summary>Name of the item.</summary>
		public string Name { get; set; }
		/// <summary>Colours and font of the editor.</summary>
		public AppearanceObject Appearance { get { return _appearance; } }
		/// <summary>Colours of the editor while disabled or read-only.</summary>
		public AppearanceObject AppearanceDisabled { get { return _appearanceDisabled; } }
		/// <summary>Colours of the editor while focused.</summary>
		public AppearanceObject AppearanceFocused { get { return _appearanceFocused; } }
		/// <summary>Format used to show the value.</summary>
		public FormatInfo DisplayFormat { get { return _displayFormat; } }
		/// <summary>Format used while the value is edited.</summary>
		public FormatInfo EditFormat { get { return _editFormat; } }
		/// <summary>Paint style settings.</summary>
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		/// <summary>Whether the editor sizes its height to its font.</summary>
		public bool AutoHeight { get; set; } = true;

		/// <summary>Border of the editor.</summary>
		public BorderStyles BorderStyle { get { return _borderStyle; } set { _borderStyle = value; PropertiesChanged(); } }
		/// <summary>Whether the value can be changed by the user.</summary>
		public bool ReadOnly { get { return _readOnly; } set { if (_readOnly == value) return; _readOnly = value; PropertiesChanged(); } }
		/// <summary>Whether the editor is enabled.</summary>
		public bool Enabled { get { return _enabled; } set { if (_enabled == value) return; _enabled = value; PropertiesChanged(); } }

		/// <summary>Called after a setting changed; tells the editors to refresh.</summary>
		protected virtual void OnPropertiesChanged()
		{
			RaiseChanged();
		}

		/// <summary>Tells the editors made from this item that a setting changed (also after a derived item's own setting changed).</summary>
		internal void PropertiesChanged()
		{
			if (_initializing == 0) OnPropertiesChanged();
		}

		private void RaiseChanged()
		{
			if (_initializing == 0 && Changed != null) Changed(this, EventArgs.Empty);
		}

		void ISupportInitialize.BeginInit() { _initializing++; }

		void ISupportInitialize.EndInit()
		{
			if (_initializing > 0) _initializing--;
			PropertiesChanged();
		}

		/// <summary>Creates a standalone editor of this item's kind that shares this item's settings and events.</summary>
		internal BaseEdit CreateEditor()
		{
			EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
			BaseEdit editor = (BaseEdit)Activator.CreateInstance(info != null ? info.EditorType : typeof(TextEdit));
			editor.AttachProperties(this);
			return editor;
		}

		/// <summary>Raises EditValueChanging.</summary>
		internal void RaiseEditValueChanging(object aSender, ChangingEventArgs aEventArgs)
		{
			if (EditValueChanging != null) EditValueChanging(aSender, aEventArgs);
		}

		/// <summary>Raises EditValueChanged.</summary>
		internal void RaiseEditValueChanged(object aSender)
		{
			if (EditValueChanged != null) EditValueChanged(aSender, EventArgs.Empty);
		}

		/// <summary>The text shown for <paramref name="aValue"/>.</summary>
		internal virtual string GetDisplayText(object aValue)
		{
			return _displayFormat.Format(aValue);
		}
	}

	/// <summary>Settings of a text editor.</summary>
	public class RepositoryItemTextEdit : RepositoryItem
	{
		private readonly MaskProperties _mask = new MaskProperties();
		private int _maxLength;
		private char _passwordChar;

		/// <summary>Creates the item.</summary>
		public RepositoryItemTextEdit() { _mask.Changed += delegate { PropertiesChanged(); }; }

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "TextEdit"; } }
		/// <summary>Input mask.</summary>
		public MaskProperties Mask { get { return _mask; } }
		/// <summary>Maximum number of characters (0 = no limit).</summary>
		public int MaxLength { get { return _maxLength; } set { _maxLength = value; PropertiesChanged(); } }
		/// <summary>Character shown instead of each typed one.</summary>
		public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; PropertiesChanged(); } }

		internal override string GetDisplayText(object aValue)
		{
			if (_mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(_mask.EditMask) && aValue is IFormattable)
				return _mask.Format(aValue);
			return base.GetDisplayText(aValue);
		}
	}

	/// <summary>Settings of a memo editor.</summary>
	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "MemoEdit"; } }
	}

	/// <summary>Settings of an editor with buttons.</summary>
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private readonly EditorButtonCollection _buttons = new EditorButtonCollection();
		private TextEditStyles _textEditStyle;

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ButtonEdit"; } }
		/// <summary>The buttons.</summary>
		public EditorButtonCollection Buttons { get { return _buttons; } }
		/// <summary>How the text box behaves.</summary>
		public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; PropertiesChanged(); } }
	}

	/// <summary>Settings of a hyperlink editor.</summary>
	public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
	{
		/// <summary>Raised when the link is clicked.</summary>
		public event EventHandler Click;
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "HyperLinkEdit"; } }

		/// <summary>Raises Click.</summary>
		internal void RaiseClick(object aSender) { if (Click != null) Click(aSender, EventArgs.Empty); }
	}

	/// <summary>Settings of an editor with a popup window.</summary>
	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		private readonly AppearanceObject _appearanceDropDown = new AppearanceObject();

		/// <summary>Colours of the popup window.</summary>
		public AppearanceObject AppearanceDropDown { get { return _appearanceDropDown; } }
		/// <summary>Border of the buttons.</summary>
		public BorderStyles ButtonsStyle { get; set; }
		/// <summary>Border of the popup window.</summary>
		public PopupBorderStyles PopupBorderStyle { get; set; }
		/// <summary>Whether the popup casts a shadow.</summary>
		public bool ShowPopupShadow { get; set; } = true;
	}

	/// <summary>Settings of a combo box editor.</summary>
	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		private readonly ComboBoxItemCollection _items = new ComboBoxItemCollection();

		/// <summary>Creates the item.</summary>
		public RepositoryItemComboBox() { _items.Changed += delegate { PropertiesChanged(); }; }

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ComboBoxEdit"; } }
		/// <summary>The items to pick from.</summary>
		public ComboBoxItemCollection Items { get { return _items; } }
		/// <summary>Number of rows the dropdown shows.</summary>
		public int DropDownRows { get; set; } = 7;
		/// <summary>Whether typing opens the dropdown.</summary>
		public bool ImmediatePopup { get; set; }
	}

	/// <summary>Settings of an image combo box editor.</summary>
	public class RepositoryItemImageComboBox : RepositoryItemComboBox
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
	}

	/// <summary>Settings of a lookup editor: the list it shows and which fields give the text and the value.</summary>
	public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
	{
		private readonly LookUpColumnInfoCollection _columns = new LookUpColumnInfoCollection();
		private object _dataSource;
		private string _displayMember = string.Empty, _valueMember = string.Empty, _nullText = string.Empty;

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "LookUpEdit"; } }
		/// <summary>The list to pick from (a DataTable, DataView, IList or IListSource).</summary>
		public object DataSource { get { return _dataSource; } set { _dataSource = value; PropertiesChanged(); } }
		/// <summary>Field whose value is shown.</summary>
		public string DisplayMember { get { return _displayMember; } set { _displayMember = value ?? string.Empty; PropertiesChanged(); } }
		/// <summary>Field whose value is the edit value.</summary>
		public string ValueMember { get { return _valueMember; } set { _valueMember = value ?? string.Empty; PropertiesChanged(); } }
		/// <summary>Text shown when there is no value.</summary>
		public virtual string NullText { get { return _nullText; } set { _nullText = value; PropertiesChanged(); } }
		/// <summary>Columns of the dropdown list.</summary>
		public LookUpColumnInfoCollection Columns { get { return _columns; } }
		/// <summary>Number of rows the dropdown shows.</summary>
		public int DropDownRows { get; set; } = 7;
		/// <summary>When EditValueChanged is raised.</summary>
		public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
		/// <summary>What clicking a column header does.</summary>
		public HeaderClickMode HeaderClickMode { get; set; }
		/// <summary>Whether typing opens the dropdown.</summary>
		public bool ImmediatePopup { get; set; }
		/// <summary>Width of the popup window.</summary>
		public int PopupFormWidth { get; set; }
		/// <summary>Width of the dropdown.</summary>
		public int PopupWidth { get; set; }
		/// <summary>How the list is searched.</summary>
		public SearchMode SearchMode { get; set; }
		/// <summary>Whether the dropdown shows a footer.</summary>
		public bool ShowFooter { get; set; }
		/// <summary>Whether the dropdown shows column headers.</summary>
		public bool ShowHeader { get; set; } = true;
		/// <summary>Whether the dropdown shows grid lines.</summary>
		public bool ShowLines { get; set; } = true;

		/// <summary>The rows of the data source, with the accessors of the display and value fields.</summary>
		internal System.Collections.IList GetRows(out PropertyDescriptor aDisplayProperty, out PropertyDescriptor aValueProperty)
		{
			System.Collections.IList list = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource, null) as System.Collections.IList;
			PropertyDescriptorCollection properties = list == null ? null : ListBindingHelper.GetListItemProperties(list);
			aDisplayProperty = properties == null ? null : properties.Find(_displayMember, true);
			aValueProperty = properties == null ? null : properties.Find(_valueMember, true);
			return list;
		}

		internal override string GetDisplayText(object aValue)
		{
			if (aValue == null || aValue is DBNull) return _nullText;
			PropertyDescriptor displayProperty, valueProperty;
			System.Collections.IList rows = GetRows(out displayProperty, out valueProperty);
			if (rows != null && valueProperty != null)
				foreach (object row in rows)
					if (ValuesEqual(valueProperty.GetValue(row), aValue))
						return Convert.ToString(displayProperty != null ? displayProperty.GetValue(row) : row);
			return Convert.ToString(aValue);
		}

		/// <summary>Whether two list values are the same (numbers compare by value across types).</summary>
		internal static bool ValuesEqual(object aFirst, object aSecond)
		{
			if (Equals(aFirst, aSecond)) return true;
			if (aFirst == null || aSecond == null || aFirst is DBNull || aSecond is DBNull) return false;
			if (aFirst is IConvertible && aSecond is IConvertible && IsNumber(aFirst) && IsNumber(aSecond))
				return Convert.ToDecimal(aFirst) == Convert.ToDecimal(aSecond);
			return false;
		}

		private static bool IsNumber(object aValue)
		{
			TypeCode code = Type.GetTypeCode(aValue.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
	}

	/// <summary>Settings of a date editor.</summary>
	public class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "DateEdit"; } }
		private DateTime _minValue = DateTime.MinValue, _maxValue = DateTime.MaxValue;

		/// <summary>Earliest date that can be picked.</summary>
		public DateTime MinValue { get { return _minValue; } set { _minValue = value; PropertiesChanged(); } }
		/// <summary>Latest date that can be picked.</summary>
		public DateTime MaxValue { get { return _maxValue; } set { _maxValue = value; PropertiesChanged(); } }
	}

	/// <summary>Settings of a calculator editor.</summary>
	public class RepositoryItemCalcEdit : RepositoryItemPopupBase
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "CalcEdit"; } }
	}

	/// <summary>Settings of a colour editor.</summary>
	public class RepositoryItemColorEdit : RepositoryItemPopupBase
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ColorEdit"; } }
	}

	/// <summary>Settings of an editor that shows a control in its popup.</summary>
	public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "PopupContainerEdit"; } }
		/// <summary>The control shown in the popup.</summary>
		public PopupContainerControl PopupControl { get; set; }
	}

	/// <summary>Settings of an editor of large values (text, images) shown in a popup.</summary>
	public class RepositoryItemBlobBaseEdit : RepositoryItemPopupBase
	{
	}

	/// <summary>Settings of a memo editor with a popup.</summary>
	public class RepositoryItemMemoExEdit : RepositoryItemBlobBaseEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "MemoExEdit"; } }
	}

	/// <summary>Settings of an image editor.</summary>
	public class RepositoryItemImageEdit : RepositoryItemBlobBaseEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ImageEdit"; } }
	}

	/// <summary>Settings of a spin editor.</summary>
	public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
	{
	}

	/// <summary>Settings of a number spin editor.</summary>
	public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
	{
		private decimal _increment = 1, _minValue, _maxValue;
		private bool _isFloatValue = true;

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "SpinEdit"; } }
		/// <summary>Step of the spin buttons.</summary>
		public decimal Increment { get { return _increment; } set { _increment = value; PropertiesChanged(); } }
		/// <summary>Whether the value has decimals.</summary>
		public bool IsFloatValue { get { return _isFloatValue; } set { _isFloatValue = value; PropertiesChanged(); } }
		/// <summary>Smallest value (MinValue = MaxValue means no limits).</summary>
		public decimal MinValue { get { return _minValue; } set { _minValue = value; PropertiesChanged(); } }
		/// <summary>Largest value (MinValue = MaxValue means no limits).</summary>
		public decimal MaxValue { get { return _maxValue; } set { _maxValue = value; PropertiesChanged(); } }
	}

	/// <summary>Settings of a time editor.</summary>
	public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "TimeEdit"; } }
	}

	/// <summary>Settings of a check editor.</summary>
	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string _caption = string.Empty;
		private CheckStyles _checkStyle;
		private HorzAlignment _glyphAlignment;
		private int _radioGroupIndex = -1;

		/// <summary>Raised when the check state of an editor made from this item changed.</summary>
		public event EventHandler CheckStateChanged;

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "CheckEdit"; } }
		/// <summary>Text beside the check box.</summary>
		public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; PropertiesChanged(); } }
		/// <summary>Check box or radio button.</summary>
		public CheckStyles CheckStyle { get { return _checkStyle; } set { _checkStyle = value; PropertiesChanged(); } }
		/// <summary>Side of the check glyph.</summary>
		public HorzAlignment GlyphAlignment { get { return _glyphAlignment; } set { _glyphAlignment = value; PropertiesChanged(); } }
		/// <summary>Radio editors with the same index in one container check exclusively (-1 = none).</summary>
		public int RadioGroupIndex { get { return _radioGroupIndex; } set { _radioGroupIndex = value; PropertiesChanged(); } }
		/// <summary>How a null value shows.</summary>
		public StyleIndeterminate NullStyle { get; set; } = StyleIndeterminate.Grayed;
		/// <summary>Whether the editor draws a focus frame.</summary>
		public bool AllowFocused { get; set; } = true;

		/// <summary>Raises CheckStateChanged.</summary>
		internal void RaiseCheckStateChanged(object aSender) { if (CheckStateChanged != null) CheckStateChanged(aSender, EventArgs.Empty); }
	}

	/// <summary>Settings of a progress bar.</summary>
	public class RepositoryItemProgressBar : RepositoryItem
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ProgressBarControl"; } }
		/// <summary>Colour at the start of the bar.</summary>
		public Color StartColor { get; set; }
		/// <summary>Colour at the end of the bar.</summary>
		public Color EndColor { get; set; }
		/// <summary>Solid or broken bar.</summary>
		public ProgressViewStyle ProgressViewStyle { get; set; }
	}

	/// <summary>The repository items of a <see cref="PersistentRepository"/>.</summary>
	public class RepositoryItemCollection : Collection<RepositoryItem>
	{
		/// <summary>Adds the items.</summary>
		public void AddRange(RepositoryItem[] aItems) { foreach (RepositoryItem item in aItems) Add(item); }
	}

	/// <summary>A component that holds repository items shared by grids and bars.</summary>
	public class PersistentRepository : Component
	{
		private readonly RepositoryItemCollection _items = new RepositoryItemCollection();

		/// <summary>Creates the repository.</summary>
		public PersistentRepository() { }
		/// <summary>Creates the repository in <paramref name="aContainer"/>.</summary>
		public PersistentRepository(IContainer aContainer) { aContainer.Add(this); }

		/// <summary>The items.</summary>
		public RepositoryItemCollection Items { get { return _items; } }

		/// <summary>Disposes the items too.</summary>
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing) foreach (RepositoryItem item in _items) item.Dispose();
			base.Dispose(aDisposing);
		}
	}
}
