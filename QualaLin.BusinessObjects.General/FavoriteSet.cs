/*
 * Collection of Favorite entities; EntityType tells the base set which entity class to create per
 * row.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class FavoriteSet : EntitySet
    {
        public FavoriteSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(Favorite); }
        }

    }
}
