/*
 * Entity for a document storage root; it gives the folder paths under that root where documents
 * are kept. New rows start with placeholder text for the name and the path.
 */
using System.Data;
using System.IO;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class StorageLocation : EntitySql
    {

        private const string COMMITED_DOCUMENTS_FOLDER = "Current";
        private const string UNCOMMITTED_DOCUMENTS_FOLDER = "Deleted";
        private const string DELETD_DOCUMENTS_FOLDER = "Deleted";

        public StorageLocation(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
            if (State == DataRowState.Added)
            {
                Name = "<New Root Folder Description>";
                RootFolderPath = @"<New Root Folder Path>";
            }
        }

        /// <summary>
        /// Reads the row's Id as a DocumentsStorageLocationEnum value.
        /// </summary>
        public DocumentsStorageLocationEnum DocumentsStorageLocation
        {
            get { return (DocumentsStorageLocationEnum)this["Id"]; }
        }

        [RequiredField]
        public string Name
        {
            get { return (string)this["Name"]; }
            set { this["Name"] = value; }
        }

        /// <summary>
        /// Private, so callers reach the root only through the combined folder paths below.
        /// </summary>
        private string RootFolderPath
        {
            get { return (string)this["RootFolderPath"]; }
            set { this["RootFolderPath"] = value; }
        }

        public string CommitedDocumentsPath
        {
            // Appends the folder name to the root, e.g. a root of "Docs" becomes "Docs" joined to
            // "Current" with the platform's path separator.
            get { return Path.Combine(RootFolderPath, COMMITED_DOCUMENTS_FOLDER); }
        }

        public string UncommitedDocumentsPath
        {
            get { return Path.Combine(RootFolderPath, DELETD_DOCUMENTS_FOLDER); }
        }

        public string DeletedDocumentsPath
        {
            get { return Path.Combine(RootFolderPath, DELETD_DOCUMENTS_FOLDER); }
        }

    }
}
