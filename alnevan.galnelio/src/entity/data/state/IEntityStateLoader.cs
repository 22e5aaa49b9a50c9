/*
 * Converts an instance to an XML string and back again.
 */
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entity.data.state
{
    public interface IEntityStateLoader<T>
    {
        string CreateXml(T instance);

        T CreateFromXml(string value);
    }
}
