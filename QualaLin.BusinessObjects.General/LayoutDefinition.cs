/*
 * Entity for a stored layout definition: a name, the owning application, a query statement, a
 * layout version and a deployment stamp, with its presentations as a lazily loaded child set. New
 * rows are stamped with a placeholder name, the current layout manager version and the active
 * application's name. UpdateDeploymentInfo records who deployed the layout and when, and
 * DoCopyFrom replaces the presentations along with the fields.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.BusinessObjects.General
{
    public class LayoutDefinition : EntityMonitored
    {
        /// <summary>
        /// Version written into LayoutVersion of every new definition.
        /// </summary>
        private const string LAYOUT_MANAGER_VERSION = "2.0";

        public LayoutDefinition(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
            // Only new rows get these defaults; loaded rows keep their stored values.
            if (State == DataRowState.Added)
            {
                Name = "<Layout Definition Name>";
                LayoutVersion = LAYOUT_MANAGER_VERSION;
                ApplicationName = AppController.ActiveApplication.Name;
            }
        }

        [RequiredField]
        public String Name
        {
            get { return Convert.ToString(this["Name"]); }
            set { this["Name"] = value; }
        }

        [RequiredField]
        public String ApplicationName
        {
            get { return Convert.ToString(this["ApplicationName"]); }
            set { this["ApplicationName"] = value; }
        }

        public String QueryStatement
         {
            get { return Convert.ToString(this["QueryStatement"]); }
            set { this["QueryStatement"] = value; }
        }

        [RequiredField]
        public String LayoutVersion
        {
            get { return Convert.ToString(this["LayoutVersion"]); }
            set { this["LayoutVersion"] = value; }
        }

        public DateTime? LastDeployed
        {
            get
            {
                // Maps a DBNull column to null, so callers see a layout that was never deployed as
                // having no value.
                if (Convert.IsDBNull(this["LastDeployed"]))
                    return null;
                else
                    return Convert.ToDateTime(this["LastDeployed"]);
            }
            set { this["LastDeployed"] = value; }
        }

        public String LastDeployedBy
        {
            get { return Convert.ToString(this["LastDeployedBy"]); }
            set { this["LastDeployedBy"] = value; }
        }

        public void UpdateDeploymentInfo()
        {
            // Rows marked as deleted are left unchanged.
            if (this.State != DataRowState.Deleted)
            {
                LastDeployed = DateTime.Now;
                LastDeployedBy = AppController.UserName;
            }
        }

        [ChildSet]
        public LayoutPresentationSet Presentations
        {
            get
            {
                // The set is lazy-loaded through LayoutPresentationManager_1.
                return (LayoutPresentationSet) LazyLoadChildSet("LayoutPresentations", typeof(LayoutPresentationManager_1));
            }
        }

        protected override void DoCopyFrom(Entity aSourceEntity)
        {
            base.DoCopyFrom(aSourceEntity);

            // Existing presentations are deleted first, so the copy ends with only the source's
            // presentations instead of both sets.
            this.Presentations.DeleteAllEntities();
            this.Presentations.CopyFrom(((LayoutDefinition)aSourceEntity).Presentations);
        }


    }
}
