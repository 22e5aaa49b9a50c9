/*
 * Links a configuration to one portable view by name, along with a label, logo option name,
 * default template name, disabled flag and the partition it came from. An item can be copied from
 * another item, in which case its portable view is copied too. It can also be built from a
 * portable view, taking these values from the view.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.portableview
{
    public class PortableViewConfigurationItem
    {
        public PortableViewConfigurationItem()
        {
            Key = new EntityKey();
        }

        public PortableViewConfigurationItem(PortableViewConfigurationItem item, bool copyKeys)
        {
            Key = copyKeys && item.Key != null ? item.Key : new EntityKey();            
            PortableViewName = item.PortableViewName;
            PortableViewLabel = item.PortableViewLabel;
            LogoOptionName = item.LogoOptionName;
            DefaultTemplateName = item.DefaultTemplateName;
            Disabled = item.Disabled;
            FromPartitionId = item.FromPartitionId;

            if (item.PortableView != null)
                PortableView = new PortableView(item.PortableView, copyKeys);
        }

        /// <summary>
        /// Takes FromPartitionId from the view key's PartitionId and LogoOptionName from its
        /// DefaultLogoOption. The view is stored by reference, not copied, so later changes to it
        /// show through this item.
        /// </summary>
        public PortableViewConfigurationItem(PortableView portableView)
        {
            Key = new EntityKey();
            PortableViewName = portableView.Name;
            PortableViewLabel = portableView.Label;
            FromPartitionId = portableView.Key.PartitionId;
            DefaultTemplateName = portableView.DefaultTemplate;
            Disabled = portableView.Disabled;
            LogoOptionName = portableView.DefaultLogoOption;
            PortableView = portableView;            
        }

        public EntityKey Key { get; set; }        

        public string PortableViewName { get; set; }
        public string PortableViewLabel { get; set; }

        public string LogoOptionName { get; set; }
        public string DefaultTemplateName { get; set; }

        public bool Disabled { get; set; }

        public long FromPartitionId { get; set; }
        public PortableView PortableView { get; set; }
    }
}
