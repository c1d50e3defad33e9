// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.ViewInfo, .Drawing and .Popup), written from the project's callers.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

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
