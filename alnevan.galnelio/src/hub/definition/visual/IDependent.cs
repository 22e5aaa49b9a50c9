/*
 * Contract for types that report a dependent path as a string.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public interface IDependent
    {
        string DependentPath();
    }
}
