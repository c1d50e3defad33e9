namespace QualaLin.Visual.Core
{
	/// <summary>
	/// How a plugin item is shown by the host: a form in the client area, a modal dialog, a
	/// background thread or an external process.
	/// </summary>
	public enum PluginItemCategory
	{
		/// <summary>Non-modal form hosted in the client area (a tab).</summary>
		NonModalForm,
		/// <summary>Non-modal form that takes the whole main window.</summary>
		NonModalFormFullScreen,
		/// <summary>Modal dialog sized to the pluggable control.</summary>
		ModalForm,
		/// <summary>Modal dialog that can be resized, never below its opening size.</summary>
		ModalFormResizable,
		/// <summary>Modal dialog shown maximized.</summary>
		ModalFormFullScreen,
		/// <summary>Work run on a background thread.</summary>
		BackgroundThread,
		/// <summary>External process the host waits for.</summary>
		ExternalProcessSynchronous,
		/// <summary>External process the host starts and does not wait for.</summary>
		ExternalProcessAsynchronous
	}
}
