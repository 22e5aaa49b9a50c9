/*
 * Contract that maps a label string to its localized text.
 */
namespace alnevan.galnelio.hub.formatter
{
    public interface ILocalize
    {
        string Localize(string label);
    }
}
