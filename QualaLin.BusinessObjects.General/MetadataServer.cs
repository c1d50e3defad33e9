using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A database server described in the metadata tables.
    /// </summary>
    public class MetadataServer : EntityMonitored
    {
        public MetadataServer(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }
    }
}
