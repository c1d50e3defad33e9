// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Registrator, .ViewInfo, .Drawing, .Popup), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
	/// <summary>An editor kind: its name, control type and settings type.</summary>
	public class EditorClassInfo
	{
		/// <summary>Describes an editor kind.</summary>
		public EditorClassInfo(string aName, Type aEditorType, Type aRepositoryType, Type aViewInfoType, BaseEditPainter aPainter, bool aDesignTimeVisible)
		{
			Name = aName; EditorType = aEditorType; RepositoryType = aRepositoryType; ViewInfoType = aViewInfoType; Painter = aPainter; DesignTimeVisible = aDesignTimeVisible;
		}

		/// <summary>Name of the editor (its EditorTypeName).</summary>
		internal string Name { get; private set; }
		/// <summary>Type of the editor control.</summary>
		internal Type EditorType { get; private set; }
		/// <summary>Type of its repository item.</summary>
		internal Type RepositoryType { get; private set; }
		/// <summary>Type of its view info.</summary>
		internal Type ViewInfoType { get; private set; }
		/// <summary>Its painter.</summary>
		internal BaseEditPainter Painter { get; private set; }
		/// <summary>Whether the designer lists it.</summary>
		internal bool DesignTimeVisible { get; private set; }
	}

	/// <summary>The registered editor kinds, by name. Adding a name again replaces its entry.</summary>
	public class EditorClassInfoCollection
	{
		private readonly Dictionary<string, EditorClassInfo> _items = new Dictionary<string, EditorClassInfo>();

		/// <summary>Registers an editor kind.</summary>
		public void Add(EditorClassInfo aInfo)
		{
			lock (_items) _items[aInfo.Name] = aInfo;
		}

		/// <summary>The editor kind of that name, or null.</summary>
		internal EditorClassInfo this[string aName]
		{
			get { EditorClassInfo info; lock (_items) return _items.TryGetValue(aName ?? string.Empty, out info) ? info : null; }
		}
	}

	/// <summary>Where editors are registered, so an editor (or a repository item) can be created from its name.</summary>
	public class EditorRegistrationInfo
	{
		private static readonly EditorRegistrationInfo _default = new EditorRegistrationInfo();
		private readonly EditorClassInfoCollection _editors = new EditorClassInfoCollection();

		private EditorRegistrationInfo()
		{
			Register("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit));
			Register("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit));
			Register("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit));
			Register("MemoExEdit", typeof(MemoExEdit), typeof(RepositoryItemMemoExEdit));
			Register("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox));
			Register("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox));
			Register("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit));
			Register("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit));
			Register("TimeEdit", typeof(TimeEdit), typeof(RepositoryItemTimeEdit));
			Register("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit));
			Register("CalcEdit", typeof(CalcEdit), typeof(RepositoryItemCalcEdit));
			Register("ColorEdit", typeof(ColorEdit), typeof(RepositoryItemColorEdit));
			Register("ImageEdit", typeof(ImageEdit), typeof(RepositoryItemImageEdit));
			Register("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit));
			Register("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit));
			Register("ProgressBarControl", typeof(ProgressBarControl), typeof(RepositoryItemProgressBar));
		}

		private void Register(string aName, Type aEditorType, Type aRepositoryType)
		{
			_editors.Add(new EditorClassInfo(aName, aEditorType, aRepositoryType, typeof(BaseEditViewInfo), new BaseEditPainter(), true));
		}

		/// <summary>The application's registry.</summary>
		public static EditorRegistrationInfo Default { get { return _default; } }

		/// <summary>The registered editor kinds.</summary>
		public EditorClassInfoCollection Editors { get { return _editors; } }
	}

	/// <summary>Names the static method that registers a repository item's editor.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class UserRepositoryItemAttribute : Attribute
	{
		/// <summary>Creates the attribute.</summary>
		public UserRepositoryItemAttribute(string aRegistrationMethodName) { RegistrationMethodName = aRegistrationMethodName; }
		/// <summary>Name of the static registration method.</summary>
		internal string RegistrationMethodName { get; private set; }
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	/// <summary>What is drawn for an editor of a repository item.</summary>
	public class BaseEditViewInfo
	{
		/// <summary>Creates the view info of <paramref name="aItem"/>.</summary>
		public BaseEditViewInfo(RepositoryItem aItem) { Item = aItem; }
		/// <summary>The repository item.</summary>
		internal RepositoryItem Item { get; private set; }
	}

	/// <summary>View info of a text editor.</summary>
	public class TextEditViewInfo : BaseEditViewInfo { /// <summary>Creates it.</summary>
		public TextEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a memo editor.</summary>
	public class MemoEditViewInfo : TextEditViewInfo { /// <summary>Creates it.</summary>
		public MemoEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a button editor.</summary>
	public class ButtonEditViewInfo : TextEditViewInfo { /// <summary>Creates it.</summary>
		public ButtonEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a spin editor.</summary>
	public class BaseSpinEditViewInfo : ButtonEditViewInfo { /// <summary>Creates it.</summary>
		public BaseSpinEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a popup editor.</summary>
	public class PopupBaseEditViewInfo : ButtonEditViewInfo { /// <summary>Creates it.</summary>
		public PopupBaseEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a calculator editor.</summary>
	public class CalcEditViewInfo : PopupBaseEditViewInfo { /// <summary>Creates it.</summary>
		public CalcEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a colour editor.</summary>
	public class ColorEditViewInfo : PopupBaseEditViewInfo { /// <summary>Creates it.</summary>
		public ColorEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a combo box editor.</summary>
	public class ComboBoxViewInfo : PopupBaseEditViewInfo { /// <summary>Creates it.</summary>
		public ComboBoxViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of an image combo box editor.</summary>
	public class ImageComboBoxEditViewInfo : ComboBoxViewInfo { /// <summary>Creates it.</summary>
		public ImageComboBoxEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a date editor.</summary>
	public class DateEditViewInfo : PopupBaseEditViewInfo { /// <summary>Creates it.</summary>
		public DateEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a lookup editor.</summary>
	public class LookUpEditViewInfo : PopupBaseEditViewInfo { /// <summary>Creates it.</summary>
		public LookUpEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a popup container editor.</summary>
	public class PopupContainerEditViewInfo : PopupBaseEditViewInfo { /// <summary>Creates it.</summary>
		public PopupContainerEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a blob editor.</summary>
	public class BlobBaseEditViewInfo : PopupBaseEditViewInfo { /// <summary>Creates it.</summary>
		public BlobBaseEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of an image editor.</summary>
	public class ImageEditViewInfo : BlobBaseEditViewInfo { /// <summary>Creates it.</summary>
		public ImageEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a memo editor with a popup.</summary>
	public class MemoExEditViewInfo : BlobBaseEditViewInfo { /// <summary>Creates it.</summary>
		public MemoExEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
	/// <summary>View info of a check editor.</summary>
	public class CheckEditViewInfo : BaseEditViewInfo { /// <summary>Creates it.</summary>
		public CheckEditViewInfo(RepositoryItem aItem) : base(aItem) { } }
}

namespace DevExpress.XtraEditors.Drawing
{
	/// <summary>Painter of an editor kind; the stand-in's editors draw through their WinForms controls.</summary>
	public class BaseEditPainter { }
	/// <summary>Painter of text editors.</summary>
	public class TextEditPainter : BaseEditPainter { }
	/// <summary>Painter of memo editors.</summary>
	public class MemoEditPainter : TextEditPainter { }
	/// <summary>Painter of button editors.</summary>
	public class ButtonEditPainter : TextEditPainter { }
	/// <summary>Painter of image combo box editors.</summary>
	public class ImageComboBoxEditPainter : ButtonEditPainter { }
	/// <summary>Painter of colour editors.</summary>
	public class ColorEditPainter : ButtonEditPainter { }
	/// <summary>Painter of blob editors.</summary>
	public class BlobBaseEditPainter : ButtonEditPainter { }
	/// <summary>Painter of check editors.</summary>
	public class CheckEditPainter : BaseEditPainter { }
}

namespace DevExpress.XtraEditors.Popup
{
	/// <summary>The borderless window a popup editor drops down.</summary>
	public class PopupBaseForm : Form
	{
		/// <summary>Creates the popup window.</summary>
		public PopupBaseForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			KeyPreview = true;
		}
	}

	/// <summary>The popup window of a memo editor: a text box.</summary>
	public class MemoExPopupForm : PopupBaseForm
	{
		internal readonly TextBox Memo = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, AcceptsReturn = true };

		/// <summary>Creates the popup window.</summary>
		public MemoExPopupForm() { Controls.Add(Memo); }
	}
}
