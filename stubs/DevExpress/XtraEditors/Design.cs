// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Design), written from the project's callers.
using DevExpress.Utils.Design;

namespace DevExpress.XtraEditors.Design
{

	/// <summary>Designer of repository items.</summary>
	public class BaseRepositoryItemDesigner : System.ComponentModel.Design.ComponentDesigner { }
	/// <summary>Designer of text editors.</summary>
	public class TextEditDesigner : BaseControlDesigner { }
	/// <summary>Designer of memo editors.</summary>
	public class MemoEditDesigner : TextEditDesigner { }
	/// <summary>Designer of button editors.</summary>
	public class ButtonEditDesigner : TextEditDesigner { }
	/// <summary>Designer of popup memo editors.</summary>
	public class MemoExEditDesigner : ButtonEditDesigner { }
	/// <summary>Designer of spin editors.</summary>
	public class BaseSpinEditDesigner : ButtonEditDesigner { }
	/// <summary>Designer of time editors.</summary>
	public class TimeEditDesigner : BaseSpinEditDesigner { }
	/// <summary>Designer of calculator editors.</summary>
	public class CalcEditDesigner : ButtonEditDesigner { }
	/// <summary>Designer of combo box editors.</summary>
	public class ComboBoxEditDesigner : ButtonEditDesigner { }
	/// <summary>Designer of image combo box editors.</summary>
	public class ImageComboBoxEditDesigner : ComboBoxEditDesigner { }
	/// <summary>Designer of date editors.</summary>
	public class DateEditDesigner : ButtonEditDesigner { }
	/// <summary>Designer of image editors.</summary>
	public class ImageEditDesigner : ButtonEditDesigner { }
	/// <summary>Designer of lookup editors.</summary>
	public class LookUpEditDesigner : ButtonEditDesigner { }
	/// <summary>Designer of popup container editors.</summary>
	public class PopupContainerEditDesigner : ButtonEditDesigner { }
	/// <summary>Designer of check editors.</summary>
	public class CheckEditDesigner : BaseControlDesigner { }
	/// <summary>Designer of list boxes.</summary>
	public class BaseListBoxDesigner : BaseControlDesigner { }
}
