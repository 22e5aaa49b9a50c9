/*
 * Logo source kinds; Default is 0, followed by Attribute, Project and Domain.
 */
namespace alnevan.galnelio.portableview
{
    public enum PortableViewLogoType
    {
        Default = 0,
        Attribute = 1,
        Project = 2,
        Domain = 3
    }
}
