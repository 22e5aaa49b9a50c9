/*
 * Defines a form kind whose property collection is named "BidLeveling", built either fresh or from
 * stored properties, with all of its behaviour inherited from Form<BidLeveling>.
 */
namespace alnevan.galnelio.hub.definition.form
{
    using alnevan.galnelio.property;

    public class BidLeveling : Form<BidLeveling>
    {
        public BidLeveling()
                : base("BidLeveling")
        {
        }

        public BidLeveling(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
