/*
 * Collection of LayoutDefinition entities; EntityType tells the base set which entity class to
 * create per row.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class LayoutDefinitionSet : EntitySet
    {

        public LayoutDefinitionSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(LayoutDefinition); }
        }

    }
}
