using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for favourites; GetAll gives the current user's favourites of the active application.
    /// </summary>
    public class FavoriteManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(FavoriteService); }
        }

        public FavoriteManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }

        /// <summary>
        /// Every row of the app-setting table, for all users and all kinds of settings.
        /// </summary>
        public FavoriteSet GetAllForAllUsers()
        {
            return ((FavoriteService)EntityService).GetAllForAllUsers();
        }
    }
}
