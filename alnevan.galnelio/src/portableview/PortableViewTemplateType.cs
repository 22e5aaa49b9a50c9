/*
 * Template kinds; Word 0 is the only member and so is the default.
 */
namespace alnevan.galnelio.portableview
{
    public enum PortableViewTemplateType
    {
        Word = 0
    }
}
