/*
 * Loads Favorite rows from the shared settings table, narrowing the default load to the current
 * user, the active application and the favorites subsection.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.BusinessObjects.General
{
    public class FavoriteService : EntityServiceSql
    {
        public FavoriteService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(FavoriteSet); }
        }

        // What is the database table name?
        public override string ServiceTableName
        {
            get { return "[QualaLin.AppSetting]"; }
        }

        /// <summary>
        /// Filters on the same three columns the Favorite constructor fills for new rows, so only
        /// the current user's favorites for this application come back; SettingKey is passed as the
        /// third argument.
        /// </summary>
        public override EntitySet GetAll()
        {
            return GetAllByKeys(new string[] { "UserLoginName", "SettingSection", "SettingSubsection" },
                                    new object[] { AppController.UserName, AppController.ActiveApplication.Id, Favorite.FAVORITES_SECTION_NAME },
                                     new string[] { "SettingKey" });
        }

        /// <summary>
        /// Uses the base load without the per-user filter of the override above.
        /// </summary>
        internal FavoriteSet GetAllForAllUsers()
        {
            return (FavoriteSet) base.GetAll();
        }

    }
}
