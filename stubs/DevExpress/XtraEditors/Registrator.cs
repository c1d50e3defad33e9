// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Registrator), written from the project's callers.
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
