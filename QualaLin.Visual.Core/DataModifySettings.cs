using System.ComponentModel;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Whether the business object integrator saves after an edit, and what it reloads before a
	/// modification and after a save.
	/// </summary>
	public class DataModifySettings
	{
		#region Private fields

		private bool _isPersistAfterModify = true;
		private RefreshActionEnum _beforeModifyAction = RefreshActionEnum.RefreshEntity;
		private RefreshActionEnum _afterPersistAction = RefreshActionEnum.RefreshEntity;

		#endregion

		#region Properties

		/// <summary>
		/// Whether changes are saved right after an accepted edit.
		/// </summary>
		[DefaultValue(true)]
		public bool IsPersistAfterModify
		{
			get { return _isPersistAfterModify; }
			set { _isPersistAfterModify = value; }
		}

		/// <summary>
		/// What is reloaded before a modification.
		/// </summary>
		[DefaultValue(RefreshActionEnum.RefreshEntity)]
		public RefreshActionEnum BeforeModifyAction
		{
			get { return _beforeModifyAction; }
			set { _beforeModifyAction = value; }
		}

		/// <summary>
		/// What is reloaded after a save.
		/// </summary>
		[DefaultValue(RefreshActionEnum.RefreshEntity)]
		public RefreshActionEnum AfterPersistAction
		{
			get { return _afterPersistAction; }
			set { _afterPersistAction = value; }
		}

		#endregion
	}
}
