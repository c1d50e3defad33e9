using System;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A document handed to document storage: a file, a shortcut or a URL link, with the name
    /// shown for it and where it is found.
    /// </summary>
    public class DocumentStorageEntry
    {
        private DocumentStorageEntryType _entryType;
        private string _displayFileName;
        private string _location;

        public DocumentStorageEntry(DocumentStorageEntryType aEntryType, string aDisplayFileName, string aLocation)
        {
            _entryType = aEntryType;
            _displayFileName = aDisplayFileName;
            _location = aLocation;
        }

        public DocumentStorageEntryType EntryType
        {
            get { return _entryType; }
        }

        public string DisplayFileName
        {
            get { return _displayFileName; }
        }

        /// <summary>
        /// File path, shortcut target or URL.
        /// </summary>
        public string Location
        {
            get { return _location; }
        }
    }
}
