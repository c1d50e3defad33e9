/*
 * Typed set for the older layout manager's queries; EntityType makes the base set build a
 * LayoutQuery for each row.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Typed set for LayoutQuery entities.
    /// </summary>
    public class LayoutQuerySet : EntitySet
    {
        public LayoutQuerySet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(LayoutQuery); }
        }

    }
}
