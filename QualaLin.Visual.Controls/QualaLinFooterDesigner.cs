using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Designer for the QualaLinFooter, offering verbs that add and position the standard buttons.
	/// </summary>
	public class QualaLinFooterDesigner : ScrollableControlDesigner {

		#region Member Definitions

		/// <summary>
		/// Offsets are measured from the footer's right edge: a footer 500 pixels wide puts Cancel
		/// or Close at x = 408 and OK at x = 322.
		/// </summary>
		private const int BUTTON_CANCEL_OFFSET_X_PIXELS = 92;
		private const int BUTTON_OK_OFFSET_X_PIXELS = 178;
		/// <summary>
		/// Seven pixels from the top centres a standard button in the 37 pixel footer.
		/// </summary>
		private const int BUTTON_OFFSET_Y_PIXELS = 7;
		private const int BUTTON_CUSTOM_OFFSET_X_PIXELS = 25;
		private const int BUTTON_CUSTOM_OFFSET_SPACER_PIXELS = 20;

		private bool _isOkCancelButtonPresent;
		private bool _isCloseButtonPresent;
		private bool _isCustomButtonPresent;

		private DesignerVerbCollection _verbs;
		private DesignerVerb _okCancelVerb;
		private DesignerVerb _closeButtonVerb;
		private DesignerVerb _customButtonVerb;
		private DesignerVerb _repositionVerb;
		private IDesignerHost _designerHost;

		#endregion

		#region Properties

		/// <summary>
		/// Gets pointer to the control
		/// </summary>
		private QualaLinFooter FooterControl {
			get {
				return Control as QualaLinFooter;
			}
		}

		#endregion

		#region Interface

		/// <summary>
		/// Verb accessor, activate GetDesignerVerb
		/// </summary>
		public override DesignerVerbCollection Verbs {
			get {
				return GetDesignerVerbs();
			}
		}

		private string[] _hiddenProperties = new string[] {
			"AccessibleDescription",
			"AccessibleName",
			"AccessibleRole",
			"AllowDrop",
			"AutoScroll",
			"AutoScrollMargin",
			"AutoScrollMinSize",
			"AutoSize",
			"AutoSizeMode",
			"BackColor",
			"BackgroundImage",
			"BackgroundImageLayout",
            "BorderStyle",
            "CausesValidation",
            "ContextMenuStrip",
			"Cursor",
			"Enabled",
			"ForeColor",
            "ImeMode",
            "Margin",
            "MaximumSize",
            "MinimumSize",
            "Padding",
			"RightToLeft",
			"Tag",
            "UseWaitCursor"
        };

		protected override void PostFilterProperties(System.Collections.IDictionary aProperties) {
			// The listed properties are removed from the property grid before the base designer
			// sees the collection.
			base.PostFilterProperties(QualaLinSupport.FilterProperties(aProperties, _hiddenProperties));
		}

		/// <summary>
		/// Sets the selection rules, e.g. whether the control withstands
		/// sizing actions by the designer or not.
		/// </summary>
		public override SelectionRules SelectionRules {
			get {
				// A fixed-height footer may only be resized horizontally; otherwise the default
				// rules allow vertical sizing too.
				if (((QualaLinFooter)this.Component).IsFixedHeight)
					return SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
				
				return base.SelectionRules;
			}
		}

		#endregion

		#region Construction & Finalization

		/// <summary>
		/// Constructor.
		/// </summary>
		public QualaLinFooterDesigner() {
			_verbs = new DesignerVerbCollection();
			_okCancelVerb = new DesignerVerb("Add OK and Cancel Button", new EventHandler(AddOKAndCancelButton));
			_closeButtonVerb = new DesignerVerb("Add Close Button", new EventHandler(AddCloseButton));
			_customButtonVerb = new DesignerVerb("Add Custom Button", new EventHandler(AddCustomButton));
			_repositionVerb = new DesignerVerb("Reposition Buttons", new EventHandler(RepositionButtons));

			_verbs.Add(_okCancelVerb);
			_verbs.Add(_closeButtonVerb);
			_verbs.Add(_customButtonVerb);
			_verbs.Add(_repositionVerb);
		}

		#endregion

		#region Verbs Implementation

		/// <summary>
		/// Gets the designer verbs (context menu).
		/// </summary>
		private DesignerVerbCollection GetDesignerVerbs() {
			// The designer host is fetched here, so verbs must be read before AddButton can use
			// _designerHost.
			_designerHost = (IDesignerHost)this.GetService(typeof(IDesignerHost));
			// Statistics are refreshed on every verb request so the menu reflects buttons added or
			// deleted by hand.
			if (FooterControl != null && !FooterControl.Disposing)
				UpdateButtonStatistics();
			return _verbs;
		}

		/// <summary>
		/// Updates the status of the verbs according to the presence of the OK, Cancel and
		/// Custom buttons.
		/// </summary>
		private void UpdateVerbState() {
			// OK/Cancel and Close are mutually exclusive: once either set is present, neither add
			// verb is offered.
			_okCancelVerb.Visible = !IsOkCancelButtonPresent && !IsCloseButtonPresent;
			_closeButtonVerb.Visible = !IsOkCancelButtonPresent && !IsCloseButtonPresent;
			// Repositioning is hidden once a custom button exists.
			_repositionVerb.Visible = (IsOkCancelButtonPresent || IsCloseButtonPresent) && !_isCustomButtonPresent;
			_customButtonVerb.Visible = !IsCustomButtonPresent;
		}

		/// <summary>
		/// Executes the "Add Close button" verb
		/// </summary>
		private void AddCloseButton(object sender, EventArgs e) {
			AddButton(QualaLinButtonStyle.Close);
		}

		/// <summary>
		/// Executes the "Add Custom Button" verb
		/// </summary>
		private void AddCustomButton(object sender, EventArgs e) {
			AddButton(QualaLinButtonStyle.Custom);
		}

		/// <summary>
		/// Executed the "Reposition Buttons" verb
		/// </summary>
		private void RepositionButtons(object sender, EventArgs e) {
			if (IsOkCancelButtonPresent) {
				QualaLinButton okButton = GetButton(QualaLinButtonStyle.Ok);
				QualaLinButton cancelButton = GetButton(QualaLinButtonStyle.Cancel);
				if (okButton != null) {
					SetButtonLocation(okButton);
				}
				if (cancelButton != null) {
					SetButtonLocation(cancelButton);
				}
			}
			if (IsCloseButtonPresent) {
				// Assumes a Close-kind button exists among the footer controls; presence may also
				// be inferred from the name alone, in which case GetButton returns null here.
				SetButtonLocation(GetButton(QualaLinButtonStyle.Close));
			}
		}

		/// <summary>
		/// Executes the "Add OK and Cancel button" verb
		/// </summary>
		private void AddOKAndCancelButton(object sender, EventArgs e) {
			AddButton(QualaLinButtonStyle.Ok);
			AddButton(QualaLinButtonStyle.Cancel);
		}

		#endregion

		#region Basic Button Operations

		/// <summary>
		/// Sets the result value of the QualaLinButton to the respective type.
		/// </summary>
		private void SetButtonDialogResult(QualaLinButton aButton) {
			switch (aButton.Kind) {
				case QualaLinButtonStyle.Ok:
					// Close is treated like Cancel so closing a dialog reports Cancel to the
					// caller.
					aButton.DialogResult = DialogResult.OK;
					break;
				case QualaLinButtonStyle.Cancel:
				case QualaLinButtonStyle.Close:
					aButton.DialogResult = DialogResult.Cancel;
					break;
				default:
					aButton.DialogResult = DialogResult.None;
					break;
			}
		}

		/// <summary>
		/// Adds a new button to the footer panel
		/// </summary>
		private void AddButton(QualaLinButtonStyle aButtonStyle) {
			// CreateComponent registers the button with the designer host so it is serialized into
			// the form's code.
			QualaLinButton buttonNew = (QualaLinButton) _designerHost.CreateComponent(typeof(QualaLinButton));
			buttonNew.Kind = aButtonStyle;
			// The site name follows the "btn" + kind pattern, which UpdateButtonStatistics relies
			// on to detect buttons by name.
			buttonNew.Site.Name = GetButtonName(aButtonStyle);
			
			SetButtonDialogResult(buttonNew);
			SetButtonLocation(buttonNew);
			// Location is set before the button is added so it never appears at the origin.
			FooterControl.Controls.Add(buttonNew);
			buttonNew.BringToFront();
			// Only the standard kinds are wired to the parent's accept or cancel button; custom
			// buttons are not.
			if (aButtonStyle == QualaLinButtonStyle.Ok
	         || aButtonStyle == QualaLinButtonStyle.Cancel
	         || aButtonStyle == QualaLinButtonStyle.Close)
				AttachOKCancelButtonsToParentControl(buttonNew);
			// Refreshes the presence flags so the verb menu hides the verb just used.
			UpdateButtonStatistics();
		}

		/// <summary>
		/// Gets the button name based on its kind.
		/// </summary>
		private string GetButtonName(QualaLinButtonStyle aButtonStyle) {
			// For example, Ok gives "btnOk" and Custom gives "btnCustom".
			return "btn" + aButtonStyle.ToString();
		}

		/// <summary>
		/// Sets the location of a button given a pointer on it.
		/// </summary>
		private void SetButtonLocation(QualaLinButton aButton) {
			switch (aButton.Kind) {
				case QualaLinButtonStyle.Ok :
					// Position depends on the footer's current width, so the buttons are placed
					// again after a width change via the Reposition verb.
					aButton.Location = new Point(FooterControl.Width - BUTTON_OK_OFFSET_X_PIXELS, BUTTON_OFFSET_Y_PIXELS);
					aButton.ResetToDefaultButtonSize();
					break;
				case QualaLinButtonStyle.Cancel :
				case QualaLinButtonStyle.Close :
					aButton.Location = new Point(FooterControl.Width - BUTTON_CANCEL_OFFSET_X_PIXELS, BUTTON_OFFSET_Y_PIXELS);
					aButton.ResetToDefaultButtonSize();
					break;
				case QualaLinButtonStyle.Custom :
					// Custom buttons sit at a fixed offset of 25 pixels from the left, after the
					// information icon.
					aButton.Location = new Point(BUTTON_CUSTOM_OFFSET_X_PIXELS, BUTTON_OFFSET_Y_PIXELS);
					SetPropertyValue(aButton, "Location", aButton.Location);
					break;
			}
			// The change notifications make the designer persist the new location and size.
			SetPropertyValue(aButton, "Location" , aButton.Location);
			SetPropertyValue(aButton, "Size", aButton.Size);
		}

		/// <summary>
		/// Sets the value of a property for a specific component.
		/// </summary>
		/// <param name="aComponent">component</param>
		/// <param name="aProperty">property</param>
		/// <param name="aValue">new value</param>
		private void SetPropertyValue(IComponent aComponent, string aProperty, object aValue) {
			PropertyDescriptor property = TypeDescriptor.GetProperties(aComponent)[aProperty];
			// Old and new values are the same object; the call only tells the designer that the
			// property changed.
			this.RaiseComponentChanged(property, aValue, aValue);
		}

		/// <summary>
		/// Set the OK and Cancel values of the parent to the correct values after button creation
		/// </summary>
		private void AttachOKCancelButtonsToParentControl(QualaLinButton aQualaLinButton) {
			// Assumes the footer already has a parent; an unparented footer fails here.
			Type parentType = FooterControl.Parent.GetType();
			// IsAssignableFrom includes the base types themselves, so a parent that is exactly a Form
			// or PluggableUserControlBase is wired too.
			if (typeof(PluggableUserControlBase).IsAssignableFrom(parentType)) {
				if (aQualaLinButton.Kind == QualaLinButtonStyle.Ok) { 
					((PluggableUserControlBase) FooterControl.Parent).AcceptButton = aQualaLinButton;
				} else
					if (aQualaLinButton.Kind == QualaLinButtonStyle.Cancel
					||  aQualaLinButton.Kind == QualaLinButtonStyle.Close) {
						((PluggableUserControlBase) FooterControl.Parent).CancelButton = aQualaLinButton; 
					}
			} else {
				if (typeof(Form).IsAssignableFrom(parentType)) {
					if (aQualaLinButton.Kind == QualaLinButtonStyle.Ok) { 
						((Form) FooterControl.Parent).AcceptButton = aQualaLinButton;
					} else
						if (aQualaLinButton.Kind == QualaLinButtonStyle.Cancel
						||  aQualaLinButton.Kind == QualaLinButtonStyle.Close) {
							((Form) FooterControl.Parent).CancelButton = aQualaLinButton; 
						}
				}
			}
		}

		#endregion

		#region Information retrieval from control

		/// <summary>
		/// Query whether the footer contains an OK and Cancel button
		/// </summary>
		private bool IsOkCancelButtonPresent {
			get {
				return _isOkCancelButtonPresent;
			}
		}

		/// <summary>
		/// Query whether the footer contains a Close button
		/// </summary>
		private bool IsCloseButtonPresent {
			get {
				return _isCloseButtonPresent;
			}
		}

		/// <summary>
		/// Query whether the footer contains a custom button
		/// </summary>
		private bool IsCustomButtonPresent {
			get {
				return _isCustomButtonPresent;
			}
		}

		/// <summary>
		/// Updates statistics about the components contained in the footer panel.
		/// </summary>
		private void UpdateButtonStatistics() {
			_isCustomButtonPresent = false;
			_isOkCancelButtonPresent = false;
			_isCloseButtonPresent = false;
			// Scans every component in the designer container, not just the footer's children, so
			// buttons elsewhere on the form also count.
			foreach (IComponent subComponent in FooterControl.Site.Container.Components) {
				if (subComponent is QualaLinButton) {
					QualaLinButton button = (QualaLinButton)subComponent;
					if (!_isCustomButtonPresent &&
					(button.Name.Equals(GetButtonName(QualaLinButtonStyle.Custom), StringComparison.InvariantCultureIgnoreCase)))
						_isCustomButtonPresent = true;
					// A single OK or Cancel button, by kind or by name, marks the pair as present.
					if (!_isOkCancelButtonPresent &&
					(button.Kind == QualaLinButtonStyle.Ok ||
					button.Kind == QualaLinButtonStyle.Cancel ||
					button.Name.Equals(GetButtonName(QualaLinButtonStyle.Ok), StringComparison.InvariantCultureIgnoreCase) ||
					button.Name.Equals(GetButtonName(QualaLinButtonStyle.Cancel), StringComparison.InvariantCultureIgnoreCase)))
						_isOkCancelButtonPresent = true;
					if (!_isCloseButtonPresent &&
					(button.Kind == QualaLinButtonStyle.Close ||
					button.Name.Equals(GetButtonName(QualaLinButtonStyle.Close), StringComparison.InvariantCultureIgnoreCase)))
						_isCloseButtonPresent = true;
				}
			}
			UpdateVerbState();
		}

		/// <summary>
		/// Gets a pointer to the QualaLinButton
		/// </summary>
		/// <param name="aButtonStyle">Kind of button</param>
		/// <returns>pointer to button, null if not available</returns>
		private QualaLinButton GetButton(QualaLinButtonStyle aButtonStyle) {
			// Unlike the statistics, this searches only the footer's own controls and returns the
			// first match of the given kind.
			foreach (Component comp in FooterControl.Controls) {
				if (comp is QualaLinButton
				&&  ((QualaLinButton) comp).Kind == aButtonStyle)
					return comp as QualaLinButton;
			}
			return null;
		}

		#endregion

	}
}
