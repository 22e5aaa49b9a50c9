/*
 * Keeps, per app and partition, a list of items. Each item picks one portable view template by
 * template name and view name and carries a Selected flag and the partition the template came
 * from. An item can be built from a PortableViewTemplate, taking its names and partition, or
 * copied from another item. The configuration's copy constructor copies its items one by one
 * through that item copy constructor and passes copyKeys down. FindItem looks up the first item
 * that matches a given pair of template name and portable view name.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.portableview
{
    [Loader(typeof(PortableViewTemplateConfigurationLoader))]
    public class PortableViewTemplateConfiguration
    {
        private string _appName;
        private long _partitionId;

        private EntityKey _key;
        
        private List<PortableViewTemplateConfigurationItem> _items;

        public PortableViewTemplateConfiguration()
        {
            this.Key = new EntityKey();
            // Starting with an empty list means Items is non-null for new instances, though
            // FindItem still guards against a caller setting it to null.
            this.Items = new List<PortableViewTemplateConfigurationItem>();
        }

        /// <summary>
        /// Items are always copied; each item keeps its own key only when copyKeys is true.
        /// </summary>
        public PortableViewTemplateConfiguration(PortableViewTemplateConfiguration configuration, bool copyKeys)
        {
            this.Key = copyKeys && configuration.Key != null ? configuration.Key : new EntityKey();

            this.AppName = configuration.AppName;
            this.PartitionId = configuration.PartitionId;

            // The copy always gets a list of its own, so adding or removing items later leaves the
            // source's list alone; a null or empty source list leaves this list empty.
            this.Items = new List<PortableViewTemplateConfigurationItem>();
            if (configuration.Items != null && configuration.Items.Any())
            {
                foreach (var item in configuration.Items)
                {
                    // Each copied item still points at the same PortableViewTemplate object as its
                    // source item, because the item copy constructor assigns Template directly.
                    this.Items.Add(new PortableViewTemplateConfigurationItem(item, copyKeys));
                }
            }


        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public long PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public List<PortableViewTemplateConfigurationItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// Matches both names with case-sensitive ordinal string equality and returns the first hit
        /// in list order, or null when Items is null, empty or has no match; a null argument
        /// matches only items whose name is also null.
        /// </summary>
        public PortableViewTemplateConfigurationItem FindItem(string templateName, string portableViewName)
        {
            PortableViewTemplateConfigurationItem item = null;

            if (this.Items != null && this.Items.Any())
            {
                item = this.Items.FirstOrDefault(i => i.TemplateName == templateName && i.PortableViewName == portableViewName);
            }

            return item;
        }
    }

    public class PortableViewTemplateConfigurationItem
    {
        private EntityKey _key;
        
        private string _templateName;
        private string _portableViewName;
        private string _portableViewLabel;
        private long _fromPartitionId;
        /// <summary>
        /// Stays false for items built from a template; only the item copy constructor or a caller
        /// sets it.
        /// </summary>
        private bool _selected;
        private PortableViewTemplate _template;

        public PortableViewTemplateConfigurationItem()
        {
            this.Key = new EntityKey();
        }

        public PortableViewTemplateConfigurationItem(PortableViewTemplateConfigurationItem item, bool copyKeys)
        {
            this.Key = copyKeys && item.Key != null ? item.Key : new EntityKey();

            this.TemplateName = item.TemplateName;
            this.PortableViewLabel = item.PortableViewLabel;
            this.PortableViewName = item.PortableViewName;
            this.FromPartitionId = item.FromPartitionId;
            this.Selected = item.Selected;
            this.Template = item.Template;
        }

        public PortableViewTemplateConfigurationItem(PortableViewTemplate template)
        {
            this.Key = new EntityKey();

            this.TemplateName = template.Name;
            this.PortableViewName = template.PortableViewName;
            this.PortableViewLabel = template.PortableViewLabel;
            // Reads the template's key, so a template whose Key is null throws
            // NullReferenceException here; the item always gets a new key of its own, and Selected
            // stays false.
            this.FromPartitionId = template.Key.PartitionId;
            this.Template = template;
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }

        public string PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public string PortableViewLabel
        {
            get { return _portableViewLabel; }
            set { _portableViewLabel = value; }
        }

        public long FromPartitionId
        {
            get { return _fromPartitionId; }
            set { _fromPartitionId = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        public PortableViewTemplate Template
        {
            get { return _template; }
            set { _template = value; }
        }
    }
}
