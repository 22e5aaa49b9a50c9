/*
 * Text assignment that stores a string under "Value". During culturize, the stored text goes
 * through the tokenizer and is written back before the base class culturizes its own properties.
 */
using System;

namespace alnevan.galnelio.hub.definition.assignment
{
    public class Text : Assignment
    {
        public string Value()
        {
            return Properties.String("Value");
        }

        public Text Value(string value)
        {
            Properties.String("Value", value);

            return this;
        }

        public Text()
            : base(Names.Text)
        {            
        }

        public Text(property.PropertyCollection properties)
            : base(properties)
        { 
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            // The tokenizer output replaces the stored value in place, so calling culturize twice
            // feeds already-converted text through the tokenizer again.
            Value(tokenizer(Value()));
            base.culturize(tokenizer);
        }

        internal class Names
        {
            public const string Text = "Text";
            public const string Value = "Value";
        }
    }
}
