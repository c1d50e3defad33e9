using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
    /// <summary>
    /// Manager of the deployment records listed by PucDeploymentLog.
    /// </summary>
    public class DeploymentLogManager : EntityManager
    {
        #region Constructors

        /// <summary>
        /// Creates the manager on a session of the database that holds the records.
        /// </summary>
        /// <param name="aEntitySession">The session.</param>
        public DeploymentLogManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The service type the manager creates.
        /// </summary>
        protected override Type EntityServiceType
        {
            get { return typeof(DeploymentLogService); }
        }

        #endregion
    }
}
