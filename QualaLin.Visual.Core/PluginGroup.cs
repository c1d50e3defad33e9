using System;
using System.ComponentModel;
using System.Drawing;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// A group of plugin items, shown by the host as one section of its explorer.
	/// </summary>
	[ToolboxItem(false)]
	public class PluginGroup
	{
		#region Private fields

		private Guid _id;
		private string _caption;
		private string _description;
		private Icon _icon16x16;
		private bool _visible = true;

		#endregion

		#region Properties

		/// <summary>
		/// Group Id.
		/// </summary>
		public Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Caption.
		/// </summary>
		public string Caption
		{
			get { return _caption; }
			set { _caption = value; }
		}

		/// <summary>
		/// Description.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Small icon, or null.
		/// </summary>
		[DefaultValue(null)]
		public Icon Icon16x16
		{
			get { return _icon16x16; }
			set { _icon16x16 = value; }
		}

		/// <summary>
		/// Whether the group is shown.
		/// </summary>
		[DefaultValue(true)]
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		#endregion
	}
}
