using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for layout definitions.
    /// </summary>
    public class LayoutDefinitionManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(LayoutDefinitionService); }
        }

        public LayoutDefinitionManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }

        /// <summary>
        /// The definition with the given name for the given application, or null when there is none.
        /// </summary>
        public LayoutDefinition GetLayoutDefinitionForApplication(string aLayoutDefinitionName, string aApplicationName)
        {
            return (LayoutDefinition)GetByKeys(new string[] { "Name", "ApplicationName" }, new object[] { aLayoutDefinitionName, aApplicationName });
        }
    }
}
