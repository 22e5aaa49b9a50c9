/*
 * Typed collection of PortableView entries. The base receives createPortableView as its factory,
 * which wraps each entry's property collection in a PortableView.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class PortableViewCollection : PropertiedCollection<PortableView>
    {
        public PortableViewCollection(string collectionName) : base(collectionName, createPortableView) { }
        public PortableViewCollection(PropertyCollection properties) : base(properties, createPortableView) { }

        private static PortableView createPortableView(PropertyCollection properties)
        {
            return new PortableView(properties);
        }
    }
}
