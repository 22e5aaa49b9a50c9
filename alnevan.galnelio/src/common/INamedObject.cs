/*
 * Exposes a read-only Name, so implementers need only a getter.
 */
namespace alnevan.galnelio.common
{
    public interface INamedObject
    {
        string Name { get; }
    }
}
