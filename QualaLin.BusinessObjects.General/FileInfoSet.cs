/*
 * Collection of FileInfo entities, with a helper that adds a row and fills it from a document
 * storage entry.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class FileInfoSet : EntitySet
    {
        public FileInfoSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(FileInfo); }
        }

        public FileInfo AddNew(DocumentStorageEntry aDocumentStorageEntry)
        {
            // The base AddNew creates and attaches the row, and Initialize then fills it from the
            // entry, so the returned entity is already part of this set.
            FileInfo newFileInfo = (FileInfo)AddNew();

            newFileInfo.Initialize(aDocumentStorageEntry);

            return newFileInfo;
        }


    }
}
