/*
 * Stamp field definition that reports "Stamp" as its Type and has one flag saying whether text is
 * shown.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Stamp : Field<Stamp>
    {
        public bool ShowText()
        {
            // ShowText reads as true when the key was never set, so text is shown unless it is
            // turned off explicitly.
            return Properties.BoolOrDefault(Names.ShowText, true).Value;
        }

        public Stamp ShowText(bool showText)
        {
            Properties.Bool(Names.ShowText, showText);
            return this;
        }

        public override string Type
        {
            get
            {
                return Names.Stamp;
            }
        }

        public Stamp()
            : base(Names.Stamp)
        {
        }

        public Stamp(property.PropertyCollection properties)
            : base(properties)
        {
        }

        public static class Names
        {
            public const string Stamp = "Stamp";
            public const string ShowText = "ShowText";
        }
    }
}
