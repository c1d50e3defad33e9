/*
 * Design-time support for QualaLinHeader. It passes the designer's property dictionary, together
 * with the _hiddenProperties name list, through QualaLinSupport.FilterProperties. The result then
 * goes to the base post-filter step. It also narrows the resize handles whenever the header
 * reports a fixed height.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace QualaLin.Visual.Controls
{
	public class QualaLinHeaderDesigner : ControlDesigner 
	{
		protected override void PostFilterProperties(IDictionary aProperties)
		{		
			base.PostFilterProperties(QualaLinSupport.FilterProperties(aProperties, _hiddenProperties));
		}

		/// <summary>
		/// With IsFixedHeight, only moving and left or right resizing are allowed, so the height
		/// cannot be dragged; otherwise the base rules apply. The cast requires the designed
		/// component to be a QualaLinHeader.
		/// </summary>
		public override SelectionRules SelectionRules { get { return ((QualaLinHeader) Component).IsFixedHeight ? SelectionRules.Moveable | SelectionRules.Visible| SelectionRules.LeftSizeable | SelectionRules.RightSizeable : base.SelectionRules ;}}

		/// <summary>
		/// Names handed to FilterProperties. The field initializer has run by the time the designer
		/// framework calls PostFilterProperties.
		/// </summary>
		private string[] _hiddenProperties = new string[] {"AccessibleDescription",
															  "AccessibleName",
															  "AccessibleRole",
															  "AllowDrop",
															  "AutoScroll",
															  "AutoScrollMargin",
															  "AutoScrollMinSize",
															  "AutoSize",
															  "AutoSizeMode",
															  "AutoValidate",
															  "BackColor",
															  "BackgroundImage",
															  "BackgroundImageLayout",
															  "BorderStyle",
															  "CausesValidation",
															  "ContextMenuStrip",
			                                                  "Cursor",
															  "DockPadding",
															  "Enabled",
															  "Font",
															  "ForeColor",
															  "ImeMode",
															  "Margin",
															  "MaximumSize",
															  "MinimumSize",
															  "Padding",
															  "RightToLeft",
															  "TabIndex",
															  "TabStop",
															  "Tag",
															  "UseWaitCursor"};
	}
}
