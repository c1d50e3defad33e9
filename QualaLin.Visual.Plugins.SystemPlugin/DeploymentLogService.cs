using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
    /// <summary>
    /// Reads and writes deployment records in the [QualaLin.DeploymentLog] table.
    /// </summary>
    public class DeploymentLogService : EntityServiceSql
    {
        #region Constructors

        /// <summary>
        /// Creates the service of a DeploymentLogManager.
        /// </summary>
        /// <param name="aEntityManager">The manager the service works for.</param>
        public DeploymentLogService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The set type the service returns.
        /// </summary>
        public override Type EntitySetType
        {
            get { return typeof(DeploymentLogSet); }
        }

        /// <summary>
        /// The table of the records.
        /// </summary>
        public override string ServiceTableName
        {
            get { return "[QualaLin.DeploymentLog]"; }
        }

        #endregion
    }
}
