using System;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Class specifying archiving informaiton about a entity
    /// </summary>
    public class ArchivingConfiguration
    {
        private long _partitionId;
        private Boolean _isArchived;

        /// <summary>
        /// Partition PRIMARY KEY
        /// </summary>
        public long PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        /// <summary>
        /// Indicates whether the entity is archived
        /// </summary>
        public Boolean IsArchived
        {
            get { return _isArchived; }
            set { _isArchived = value; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public ArchivingConfiguration() { }

        /// <summary>
        /// Copy constructor with parameter to copy keys
        /// </summary>
        /// <param name="archivingConfiguration">ArchivingConfiguration to be copy</param>
        /// <param name="copyKeys">Indicates whether to copy keys for this class, if this is true then only PartitionId will be copy </param>
        public ArchivingConfiguration(ArchivingConfiguration archivingConfiguration, Boolean copyKeys)
        {
            // When copyKeys is false PartitionId stays at its default of zero, so the copy points
            // at no partition until one is set.
            if (copyKeys == true)
            {
                this.PartitionId = archivingConfiguration.PartitionId;

            }
            // IsArchived is copied whatever copyKeys is, because it is state rather than a key.
            this.IsArchived = archivingConfiguration.IsArchived;
        }
    }
}
