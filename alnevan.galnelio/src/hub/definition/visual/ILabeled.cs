/*
 * Contract for types that return a label string.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public interface ILabeled
    {
        string Label();
    }
}
