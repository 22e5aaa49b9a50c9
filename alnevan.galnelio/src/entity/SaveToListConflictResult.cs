/*
 * Carries, as a serialized data contract, whether the destination file exists, the file name, the
 * destination partition and an entity lock state. The Loader attribute ties the type to
 * SaveToListConflictResultLoader for XML loading.
 */
using System.Runtime.Serialization;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.state;
namespace alnevan.galnelio.entity
{
    [Loader(typeof(alnevan.galnelio.entity.loader.SaveToListConflictResultLoader))]
    [DataContract]
    public class SaveToListConflictResult
    {
        [DataMember]
        public bool DestinationFileExists { get; set; }
        
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public long DestinationPartition { get; set; }

        [DataMember]
        public State<EntityLock, EntityLockStateEnum> LockState { get; set; }

        /// <summary>
        /// The parameterless constructor lets the loader and serializers create instances before
        /// filling in the properties.
        /// </summary>
        public SaveToListConflictResult() {}
    }
}
