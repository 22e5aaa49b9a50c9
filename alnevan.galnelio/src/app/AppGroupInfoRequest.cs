using System.Linq;

namespace alnevan.galnelio.app
{
    /// <summary>
    /// Class to specify information for getting app group informaion from the platform name server.
    /// </summary>
    public class AppGroupInfoRequest
    {
        /// <summary>
        /// Gets/Sets the name of the app group definitin.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets/Sets the identifier of the partition to search the app group information.
        /// </summary>
        public long PartitionId { get; set; }

        /// <summary>
        /// Gets/Sets a value to determine if the call to the name server should suppress security errors or to throw them.
        /// </summary>
        public bool SuppressPermissionErrors { get; set; }
    }
}
