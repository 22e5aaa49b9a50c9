using alnevan.galnelio.condition;
using alnevan.galnelio.script;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// One validation rule of a control: its type, a length, an expression, a comparison with
    /// another field, a value range and a host script.
    /// </summary>
    public class Validation
    {
        /// <summary>
        /// The kinds of validation.
        /// </summary>
        public enum ValidationType
        {
            Required
        }

        public Validation()
        {
        }

        public Validation(Validation validation)
        {
            Name = validation.Name;
            Type = validation.Type;
            Length = validation.Length;
            ValidationDescription = validation.ValidationDescription;
            Expression = validation.Expression;
            CompareToField = validation.CompareToField;
            CompareToOperator = validation.CompareToOperator;
            MinValue = validation.MinValue;
            MaxValue = validation.MaxValue;
            if (validation.HostScript != null)
            {
                HostScript = new ScriptSettings(validation.HostScript);
            }
        }

        public string Name { get; set; }

        public ValidationType Type { get; set; }

        public int Length { get; set; }

        public string ValidationDescription { get; set; }

        public string Expression { get; set; }

        public string CompareToField { get; set; }

        public OperatorType CompareToOperator { get; set; }

        public decimal? MinValue { get; set; }

        public decimal? MaxValue { get; set; }

        public ScriptSettings HostScript { get; set; }
    }
}
