/*
 * Converts a PublishingRequest to and from XML. Partition id, partition name and the publish-all
 * flag are direct children of the request element. An optional ItemsToPublish element holds one
 * child per item, and each item is handed to PublishItemConfigurationLoader, which hands its data
 * sources on to DataSourceLoader. Reading selects items by the same
 * PublishingXml.PublishItemConfiguration name that the item loader uses as its root when writing,
 * so written items are found again.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.publishing.loader
{
    public class PublishingRequestLoader
    {
        public PublishingRequest CreateFromXml(XElement publishingRequestXml)
        {
            // The scalar fields are set in the initializer. ItemsToPublish is filled afterwards by
            // appending to the collection the new request already holds.
            var publishingRequest =
                new PublishingRequest
                    {
                        PartitionId = publishingRequestXml.GetLong(PublishingXml.PartitionId),
                        PublishPartitionName = publishingRequestXml.GetString(PublishingXml.PublishPartitionName),
                        PublishAllItems = publishingRequestXml.GetBool(PublishingXml.PublishAllItems)
                    };

            var itemsToPublishXml = publishingRequestXml.Element(PublishingXml.ItemsToPublish);
            if (itemsToPublishXml != null)
            {
                var itemsToPublishLoader = new PublishItemConfigurationLoader();
                // Items are appended in document order, and children with any other name are
                // ignored.
                foreach (var itemToPublishXml in itemsToPublishXml.Elements(PublishingXml.PublishItemConfiguration))
                {
                    publishingRequest.ItemsToPublish.Add(itemsToPublishLoader.CreateFromXml(itemToPublishXml));
                }
            }

            return publishingRequest;
        }

        public XElement CreateXml(PublishingRequest publishingRequest)
        {
            // The root name is not checked on reading, so any element with these children is
            // accepted.
            var publishingRequestXml = new XElement(PublishingXml.PublishingRequest);

            publishingRequestXml.SetValue(PublishingXml.PartitionId, publishingRequest.PartitionId);
            publishingRequestXml.SetValue(PublishingXml.PublishPartitionName,publishingRequest.PublishPartitionName);
            publishingRequestXml.SetValue(PublishingXml.PublishAllItems, publishingRequest.PublishAllItems);

            // A null or empty ItemsToPublish writes no wrapper element, and reading that XML adds
            // no items.
            if (publishingRequest.ItemsToPublish != null && publishingRequest.ItemsToPublish.Any())
            {
                var itemsToPublishXml = new XElement(PublishingXml.ItemsToPublish);
                var itemsToPublishLoader = new PublishItemConfigurationLoader();
                foreach (var itemToPublish in publishingRequest.ItemsToPublish)
                {
                    itemsToPublishXml.Add(itemsToPublishLoader.CreateXml(itemToPublish));
                }
                publishingRequestXml.Add(itemsToPublishXml);
            }
            
            return publishingRequestXml;
        }
    }
}
