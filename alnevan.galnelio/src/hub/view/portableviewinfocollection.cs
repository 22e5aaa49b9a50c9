/*
 * Collection of PortableViewInfo items whose node name is chosen by the caller; ViewEvent, for
 * example, keeps its portable views in a node named "PortableViews".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class PortableViewInfoCollection : PropertiedCollection<PortableViewInfo>
    {
        public PortableViewInfoCollection(string collectionName) : base(collectionName, createPortableViewInfo)
        {
        }

        public PortableViewInfoCollection(PropertyCollection properties) : base(properties, createPortableViewInfo)
        {
        }

        /// <summary>
        /// Wraps every child node as a PortableViewInfo.
        /// </summary>
        private static PortableViewInfo createPortableViewInfo(PropertyCollection properties)
        {
            return new PortableViewInfo(properties);
        }
    }
}
