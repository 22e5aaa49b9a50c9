/*
 * Feature whose two settings, a definition string and a hide-legacy flag, live in its property
 * collection; each setter returns the hub so calls chain, as in new
 * Hub().Def(name).HideLegacy(true).
 */
namespace alnevan.galnelio.feature
{
    public class Hub : Feature
    {
        public string Def()
        {
            return Properties.String(Names.Def);
        }

        public Hub Def(string def)
        {
            Properties.String(Names.Def, def);
            return this;
        }

        public bool HideLegacy()
        {
            // A missing flag reads as false.
            return Properties.BoolOrDefault(Names.HideLegacy, false).Value;
        }

        public Hub HideLegacy(bool hideLegacy)
        {
            Properties.Bool(Names.HideLegacy, hideLegacy);
            return this;
        }

        /// <summary>
        /// "Hub" is the name Feature.createFeature checks, so a stored hub reloads as a Hub.
        /// </summary>
        public Hub()
            : base("Hub")
        { }
        public Hub(property.PropertyCollection properties)
            : base(properties)
        { }
        private static class Names
        {
            public const string Def = "Def";
            public const string HideLegacy = "HideLegacy";
        }
    }
}
