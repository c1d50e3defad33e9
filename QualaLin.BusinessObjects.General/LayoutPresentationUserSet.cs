using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Per-user copies of a layout presentation. A save runs in one transaction.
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
        	// Saves of this set run in one transaction of the set's own, or in the caller's.
        	TransactionScope = TransactionScopeEnum.EntitySet;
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

        /// <summary>
        /// The entry of the given domain user (e.g. SYSTEM_LAYOUT_NAME), or null.
        /// </summary>
        public LayoutPresentationUser this[string aDomainUser]
        {
            get { return (LayoutPresentationUser)FindByKey("DomainUser", aDomainUser); }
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
