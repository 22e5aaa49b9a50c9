/*
 * Carries three save settings for a FileItem: whether the save is a transform operation, whether
 * to save as an entity, and a partition id to save on. The Loader attribute names
 * FileSaveOptionsLoader as the loader type for this class. The copy constructor copies all three
 * values and reads them from a source that must not be null.
 */
using alnevan.galnelio.loader;
using loaders = alnevan.galnelio.file.loader;

namespace alnevan.galnelio.file
{
    [Loader(typeof(loaders.FileSaveOptionsLoader))]
    public class FileSaveOptions
    {
        private bool _isTransformOperation;
        private bool _saveAsEntity;
        private long _saveOnPartitionId;

        public FileSaveOptions(){}
        public FileSaveOptions(FileSaveOptions saveOption)
        {
            IsTransformOperation    = saveOption.IsTransformOperation;
            SaveAsEntity            = saveOption.SaveAsEntity;
            SaveOnPartitionId       = saveOption.SaveOnPartitionId;
        }

        public bool IsTransformOperation
        {
            get { return _isTransformOperation; }
            set { _isTransformOperation = value; }
        }

        public bool SaveAsEntity
        {
            get { return _saveAsEntity; }
            set { _saveAsEntity = value; }
        }

        public long SaveOnPartitionId
        {
            get { return _saveOnPartitionId; }
            set { _saveOnPartitionId = value; }
        }
    }
}
