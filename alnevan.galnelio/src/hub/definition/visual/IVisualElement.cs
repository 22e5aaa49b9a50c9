/*
 * Contract for visual elements that report whether they are required.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public interface IVisualElement
    {
        bool IsRequired();
    }
}
