/*
 * Holds one markup record for a file: the file's Guid and version id, the markup data as a string,
 * and an EntityKey. Both constructors leave Key non-null. The copy constructor reuses the source's
 * Data string and copies the key only on request.
 */
using System;

namespace alnevan.galnelio.file
{
    public class FileMarkup
    {
        private Guid _fileGuid;
        private long _fileVersionId;
        private string _data;
        private entity.EntityKey _key;

        public FileMarkup() { Key = new entity.EntityKey(); }
        public FileMarkup(FileMarkup fileMarkup, bool copyKeys)
        {
            Data            = fileMarkup.Data;
            FileGuid        = fileMarkup.FileGuid;
            FileVersionId   = fileMarkup.FileVersionId;
            // The key is cloned into a new EntityKey only when copyKeys is true and the source key
            // exists. With copyKeys false, or a null source key, the copy gets a fresh EntityKey.
            Key             = copyKeys && fileMarkup.Key != null ? new entity.EntityKey(fileMarkup.Key) : new entity.EntityKey();
        }


        public Guid FileGuid
        {
            get { return _fileGuid; }
            set { _fileGuid = value; }
        }

        public long FileVersionId
        {
            get { return _fileVersionId; }
            set { _fileVersionId = value; }
        }

        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public entity.EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }
    }
}
