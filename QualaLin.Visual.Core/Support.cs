using System;
using System.Windows.Forms;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Windows Forms helpers for controls and forms.
	/// </summary>
	public static class Support
	{
		#region Methods

		/// <summary>
		/// Removes the data bindings of a control and of all controls inside it.
		/// </summary>
		public static void ClearBindings(Control aControl)
		{
			aControl.DataBindings.Clear();
			foreach (Control lChild in aControl.Controls)
				ClearBindings(lChild);
		}

		/// <summary>
		/// Returns the innermost active control of a form, the form itself when nothing inside it
		/// is active, or null when there is no form.
		/// </summary>
		public static Control GetFocusedControl(Form aForm)
		{
			Control lControl = aForm;
			while (lControl is ContainerControl && ((ContainerControl)lControl).ActiveControl != null)
				lControl = ((ContainerControl)lControl).ActiveControl;
			return lControl;
		}

		/// <summary>
		/// Returns whether a control is the container or lies inside it.
		/// </summary>
		public static bool IsContainedBy(Control aControl, Control aContainer)
		{
			for (Control lControl = aControl; lControl != null; lControl = lControl.Parent)
				if (lControl == aContainer)
					return true;
			return false;
		}

		/// <summary>
		/// Returns whether a control, or a control it lies inside, is of the given type.
		/// </summary>
		public static bool IsContainedByType(Control aControl, Type aContainerType)
		{
			for (Control lControl = aControl; lControl != null; lControl = lControl.Parent)
				if (aContainerType.IsInstanceOfType(lControl))
					return true;
			return false;
		}

		/// <summary>
		/// Activates the application's main form when none of the application's forms is active,
		/// so that Form.ActiveForm is set.
		/// </summary>
		public static void ActivateMainForm()
		{
			if (Form.ActiveForm == null && Application.OpenForms.Count > 0)
				Application.OpenForms[0].Activate();
		}

		#endregion
	}
}
