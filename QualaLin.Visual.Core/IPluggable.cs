using System.Windows.Forms;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// The object a plugin item creates and shows: a user control the host places in its host
	/// control.
	/// </summary>
	public interface IPluggable
	{
		#region Properties

		/// <summary>
		/// Plugin item that created the object.
		/// </summary>
		PluginItem PluginItem { get; }

		/// <summary>
		/// The host.
		/// </summary>
		IAppHost AppHost { get; }

		/// <summary>
		/// Form the object is shown in.
		/// </summary>
		Form ParentForm { get; }

		/// <summary>
		/// Button clicked when ENTER is pressed in a modal host form.
		/// </summary>
		IButtonControl AcceptButton { get; }

		/// <summary>
		/// Button clicked when ESC is pressed in a modal host form.
		/// </summary>
		IButtonControl CancelButton { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Hands the host, the plugin item and the run-time parameters to the object.
		/// </summary>
		void Register(IAppHost aAppHost, PluginItem aPluginItem, object aParameters);

		/// <summary>
		/// Hands new run-time parameters to an object that is already open.
		/// </summary>
		void Refresh(object aParameters);

		/// <summary>
		/// Loads the object; sets aIsLoadCancelled to cancel.
		/// </summary>
		void OnLoad(ref bool aIsLoadCancelled);

		/// <summary>
		/// Tells an open object that it was opened again.
		/// </summary>
		void OnRefreshHostControl();

		/// <summary>
		/// Tells the object that its plugin item was selected or deselected.
		/// </summary>
		void OnSelectPluginItem(bool aIsSelected);

		/// <summary>
		/// Passes a message from another plugin item; returns the reply.
		/// </summary>
		object OnReceiveMessage(PluginItem aSourcePluginItem, object aMessage);

		/// <summary>
		/// Returns whether the object can be unloaded.
		/// </summary>
		bool CanUnload();

		/// <summary>
		/// Tells the object that it is being unloaded.
		/// </summary>
		void OnUnload();

		/// <summary>
		/// Shows the object.
		/// </summary>
		void Invoke();

		/// <summary>
		/// Gives the object the input focus.
		/// </summary>
		void Select();

		#endregion
	}
}
