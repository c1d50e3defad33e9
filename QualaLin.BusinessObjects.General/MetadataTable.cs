using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A table of a metadata database.
    /// </summary>
    public class MetadataTable : EntityMonitored
    {
        public MetadataTable(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }
    }
}
