/*
 * Manager for file records; it names FileInfoService as the service the base EntityManager uses
 * for loading and saving.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class FileInfoManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(FileInfoService); }
        }

        public FileInfoManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }
    }
}
