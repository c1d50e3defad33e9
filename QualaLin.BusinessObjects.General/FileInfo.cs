/*
 * Wraps a data row holding a stored document's display name, entry type and location, and copies
 * those three values in from a DocumentStorageEntry through Initialize; each property reads and
 * writes its own column directly.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A document stored for a source data table row.
    /// </summary>
    public class FileInfo : EntityMonitored
    {
        public FileInfo(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }

        [RequiredField]
        public String DisplayFileName
        {
            get { return Convert.ToString(this["DisplayFileName"]); }
            set { this["DisplayFileName"] = value; }
        }

        public DocumentStorageEntryType EntryType
        {
            // The enum is stored as its integer value in EntryTypeId and cast back to
            // DocumentStorageEntryType on read.
            get { return (DocumentStorageEntryType)Convert.ToInt32(this["EntryTypeId"]); }
            set { this["EntryTypeId"] = (int)value; }
        }

        public String Location
        {
            get { return Convert.ToString(this["Location"]); }
            set { this["Location"] = value; }
        }

        /// <summary>
        /// Fills the record from a storage entry.
        /// </summary>
        public void Initialize(DocumentStorageEntry aDocumentStorageEntry)
        {
            // Copies only the entry's three values into this row; no other column is set here.
            DisplayFileName = aDocumentStorageEntry.DisplayFileName;
            EntryType = aDocumentStorageEntry.EntryType;
            Location = aDocumentStorageEntry.Location;
        }
    }
}
