/*
 * Chooses attribute or element placement for a number's XML value, with attribute at zero.
 */
namespace alnevan.galnelio.entity.data
{
    public enum NumberXmlOption
    {
        ValueAsAttribute,
        ValueAsElement
    }
}
