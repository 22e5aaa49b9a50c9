/*
 * Holds an app's list of portable view configuration items for one partition and is mapped by
 * PortableViewConfigurationLoader. Its copy constructor copies each item with the same copyKeys
 * choice, and each item in turn copies its own portable view.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;

namespace alnevan.galnelio.portableview
{
    [Loader(typeof(PortableViewConfigurationLoader))]
    public class PortableViewConfiguration
    {
        public PortableViewConfiguration()
        {
            Key = new EntityKey();
            Items = new List<PortableViewConfigurationItem>();
        }

        public PortableViewConfiguration(PortableViewConfiguration configuration, bool copyKeys)
        {
            Key = copyKeys && configuration.Key != null ? configuration.Key : new EntityKey();
            AppName = configuration.AppName;
            PartitionId = configuration.PartitionId;
            Items = new List<PortableViewConfigurationItem>();
            // If the source Items is null, the copy still gets an empty list.
            if (configuration.Items != null && configuration.Items.Any())
            {
                foreach (PortableViewConfigurationItem item in configuration.Items)
                    Items.Add(new PortableViewConfigurationItem(item, copyKeys));
            }
        }

        public EntityKey Key { get; set; }

        public string AppName { get; set; }

        public long PartitionId { get; set; }

        public List<PortableViewConfigurationItem> Items { get; set; }

        /// <summary>
        /// Returns the first item whose PortableViewName equals the given name by ordinal
        /// comparison, or null when Items is null, empty or has no match. For example, with items
        /// named A, B, A, asking for A returns the first of them.
        /// </summary>
        public PortableViewConfigurationItem FindItemByPortableViewName(string portableViewName)
        {
            PortableViewConfigurationItem found = null;
            if(Items != null && Items.Any())
                found = Items.FirstOrDefault(i => i.PortableViewName == portableViewName);
            return found;
        }
    }
}
