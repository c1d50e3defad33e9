namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Answers questions about a plugin item category.
	/// </summary>
	public class PluginItemCategoryType
	{
		#region Private fields

		private PluginItemCategory _pluginItemCategory;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aPluginItemCategory">Category to describe.</param>
		public PluginItemCategoryType(PluginItemCategory aPluginItemCategory)
		{
			_pluginItemCategory = aPluginItemCategory;
		}

		#endregion

		#region Properties

		/// <summary>
		/// True for the categories shown as modal dialogs.
		/// </summary>
		public bool IsModalForm
		{
			get
			{
				return _pluginItemCategory == PluginItemCategory.ModalForm ||
					_pluginItemCategory == PluginItemCategory.ModalFormResizable ||
					_pluginItemCategory == PluginItemCategory.ModalFormFullScreen;
			}
		}

		#endregion
	}
}
