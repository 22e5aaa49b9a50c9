using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    ///     A source represents a set of data to be inflowed into the product. Each source represents a different set of data. For example, structure instance data might be one set of data, and structure instance line data is a second set of data. Each set of data that referencing other data (as sets are usually related) is inflowed serially, and must be specified in the order that enables a parent to be inflowed before a child set.
    /// </summary>
    public class Source
    {
        #region > Class Methods <
        /// <summary>
        ///     The name of the source.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        ///     A source will usually contain multiple source items, each source item represents an entity (and its attribute data).
        /// </summary>
        public List<SourceItem> Items { get; set; }
        /// <summary>
        /// Items starts empty so items can be added right away.
        /// </summary>
        public Source() { this.Items = new List<SourceItem>(); }
        /// <summary>
        ///     This copy constructor is used internally by Alnevan framework code. There is usually no reason for a customization to use this constructor.
        /// </summary>
        public Source(Source source) { this.Name = source.Name; this.Items = new List<SourceItem>(); }
        #endregion

    }
}
