/*
 * Template part kinds; Table is 0 and so is the default.
 */
namespace alnevan.galnelio.portableview
{
    public enum TemplatePartType
    {
        Table = 0,
        List = 1,
        Document = 2
    }
}
