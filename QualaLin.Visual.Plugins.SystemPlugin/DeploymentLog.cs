using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
    /// <summary>
    /// One deployment record: when and by whom the application was deployed, a summary and the
    /// checklist flags that PucDeploymentLogEdit binds to by column name.
    /// </summary>
    public class DeploymentLog : EntityMonitored
    {
        #region Constructors

        /// <summary>
        /// Wraps a row of the deployment log table.
        /// </summary>
        /// <param name="aEntitySet">The set the entity belongs to.</param>
        /// <param name="aDataRow">The row that holds the record.</param>
        public DeploymentLog(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }

        #endregion
    }
}
