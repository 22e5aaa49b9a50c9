 /*
  * Describes an intake visual element whose label, source, target and intake kind are entries in
  * the element's property collection. Each value has a getter and a fluent setter that returns the
  * same instance for chaining. The label is the only value passed through the tokenizer when the
  * element tree is culturized.
  */
 using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Intake : Visual<Intake>
    {
        private static class Names { public const string Intake = "Intake", Label = "Label", To = "To", From = "From", IntakeType = "IntakeType"; }
        public override string Type { get { return Names.Intake; } }

        public string Label() { return Properties.String(Names.Label); }
        public Intake Label(string label) { Properties.String(Names.Label, label); return this; }

        public string To() { return Properties.String(Names.To); }
        public Intake To(string to) { Properties.String(Names.To, to); return this; }

        public string From() { return Properties.String(Names.From); }
        public Intake From(string from) { Properties.String(Names.From, from); return this; }

        /// <summary>
        /// An unset intake kind reads as IntakeType.Log.
        /// </summary>
        public IntakeType IntakeType() { return Properties.EnumOrDefault<IntakeType>(Names.IntakeType, definition.visual.IntakeType.Log); }
        public Intake IntakeType(IntakeType type) { Properties.Enum<IntakeType>(Names.IntakeType, type); return this; }

        public Intake() : base(Names.Intake) { }
        public Intake(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Runs the base culturizing, which visits child elements, before replacing the label with
        /// its tokenized form.
        /// </summary>
        protected override void culturize(System.Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            Label(tokenizer(Label()));
        }
    }
}
