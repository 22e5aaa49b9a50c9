using System.Collections.Generic; 

namespace alnevan.galnelio.publishing
{
    /// <summary>
    /// A request to publish to one partition. ItemsToPublish starts empty, so callers can add to it
    /// without a null check.
    /// </summary>
    public class PublishingRequest
    {
        /// <summary>
        /// Gets the publish partition id.
        /// </summary>
        /// <value>
        /// The publish partition id.
        /// </value>
        public long PartitionId { get; set; }

        /// <summary>
        /// Gets the items to publish.
        /// </summary>
        /// <value>
        /// The items to publish.
        /// </value>
        public List<PublishItemConfiguration> ItemsToPublish { get; set; }

        /// <summary>
        /// Gets a value indicating whether [publish all items].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [publish all items]; otherwise, <c>false</c>.
        /// </value>
        public bool PublishAllItems { get; set; }

        /// <summary>
        /// Gets the name of the publish partition.
        /// </summary>
        /// <value>
        /// The name of the publish partition.
        /// </value>
        public string PublishPartitionName { get; set; }

        public PublishingRequest()
        {
            ItemsToPublish = new List<PublishItemConfiguration>();
        }
    }
}
