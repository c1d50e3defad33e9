using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
    /// <summary>
    /// Typed set of DeploymentLog entities.
    /// </summary>
    public class DeploymentLogSet : EntitySet
    {
        #region Properties

        /// <summary>
        /// The entity type of the set.
        /// </summary>
        public override Type EntityType
        {
            get { return typeof(DeploymentLog); }
        }

        #endregion
    }
}
