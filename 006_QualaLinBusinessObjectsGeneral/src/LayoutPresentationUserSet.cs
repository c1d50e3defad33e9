using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Per-user copies of a layout presentation. Its transactions are limited to local scope.
    /// </summary>
    public class LayoutPresentationUserSet : EntitySet
    {

        #region Constants

        public const string SYSTEM_LAYOUT_NAME = "SYSTEM";

        #endregion

        #region Member Data

        private DataView _currentRows;

        #endregion

        #region Constructors

        public LayoutPresentationUserSet()
        {
        	// Saves of this set run in local transactions only.
        	TransactionScope = TransactionScopeEnum.LocalOnly;
        }

        #endregion

        #region Properties

        public override Type EntityType
        {
            get { return typeof(LayoutPresentationUser); }
        }

        /// <summary>
        /// Returns a DataView that accepts changes and contains only current rows.
        /// </summary>
        public DataView CurrentRows
        {
            get 
            {
                // Created once and then reused. Because its filter is CurrentRows, deleted rows
                // drop out and added rows show up.
                if (_currentRows == null)
                    _currentRows = new DataView(DataTable, null, null, DataViewRowState.CurrentRows);

                return _currentRows; 
            
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the shared "SYSTEM" entry for the parent presentation. The parent entity must
        /// already be set and must be an EntitySql.
        /// </summary>
        public void CreateDefaultUserForPresentation()
        {
            LayoutPresentationUser presentationUser = (LayoutPresentationUser)this.AddNew();
            presentationUser.DomainUser = SYSTEM_LAYOUT_NAME;
            presentationUser.LayoutPresentationId = ((EntitySql)ParentEntity).Id;
        }

        #endregion
    }
}
