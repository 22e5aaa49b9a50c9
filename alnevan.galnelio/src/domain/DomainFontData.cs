using alnevan.galnelio.property;

namespace alnevan.galnelio.domain
{
    /// <summary>
    /// The font settings of a domain, kept in a property collection as the session delivers them.
    /// </summary>
    public class DomainFontData : Propertied
    {
        public DomainFontData(PropertyCollection properties) : base(properties) {}
    }
}
