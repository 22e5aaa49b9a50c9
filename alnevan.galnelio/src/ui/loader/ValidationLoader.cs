/*
 * Converts a Validation rule between the model and XML without LoaderBase. CreateFromXml builds a
 * new instance from one element, and CreateXml builds a new Validation element. Host scripts go
 * through a shared ScriptSettingsLoader. Min and max use the decimal extremes to mean no bound, so
 * an unbounded side is not written.
 */
using System.Xml.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.ui.loader
{
  public class ValidationLoader
  {
    /// <summary>
    /// Because this field is static, all ValidationLoader instances share one ScriptSettingsLoader.
    /// </summary>
    private static ScriptSettingsLoader _scriptSettingsLoader = new ScriptSettingsLoader();

    /// <summary>
    /// Map the xml to the validation
    /// </summary>
    /// <param name="validationXml">Validation xml</param>
    public Validation CreateFromXml(XElement validationXml)
    {
      var validation = new Validation();

      validation.Name = validationXml.GetString(ValidationXml.Name);
      // Validation.ValidationType.Required is the default passed to Parse for Type, and
      // OperatorType.Equals plays the same role for CompareToOperator below.
      validation.Type = validationXml.GetString(ValidationXml.Type)
        .Parse(Validation.ValidationType.Required);
      validation.Length = validationXml.GetInt(ValidationXml.Length);
      validation.ValidationDescription = validationXml.GetString(ValidationXml.ValidationDescription);
      validation.HostScript = _scriptSettingsLoader.CreateFromParentXml(validationXml, ValidationXml.HostScript);
      validation.Expression = validationXml.GetString(ValidationXml.Expression);
      validation.CompareToOperator = validationXml.GetString(ValidationXml.CompareToOperator).Parse(OperatorType.Equals);
      validation.CompareToField = validationXml.GetString(ValidationXml.CompareToField);
      // decimal.MinValue and decimal.MaxValue are the defaults passed to GetDecimal. CreateXml
      // drops a bound equal to them, so a missing MaxValue reads as decimal.MaxValue and is left
      // out again on write.
      validation.MinValue = validationXml.GetDecimal(ValidationXml.MinValue, decimal.MinValue);
      validation.MaxValue = validationXml.GetDecimal(ValidationXml.MaxValue, decimal.MaxValue);

      return validation;
    }

    /// <summary>
    /// Map the validation to the xml
    /// </summary>
    /// <param name="validation">Validation instance</param>
    public XElement CreateXml(Validation validation)
    {
      var validationXml = new XElement(ValidationXml.Validation);
      validationXml.SetValue(ValidationXml.Name, validation.Name);
      validationXml.SetValue(ValidationXml.Type, validation.Type.ToString());
      // Zero is passed as the default for Length when writing.
      validationXml.SetValue(ValidationXml.Length, validation.Length, 0);
      validationXml.SetValue(ValidationXml.ValidationDescription, validation.ValidationDescription);
      validationXml.SetValue(ValidationXml.Expression, validation.Expression);
      validationXml.SetValue(ValidationXml.CompareToOperator, validation.CompareToOperator);
      validationXml.SetValue(ValidationXml.CompareToField, validation.CompareToField);

      if (validation.MinValue != null && validation.MinValue != decimal.MinValue)
         validationXml.SetValue(ValidationXml.MinValue, validation.MinValue.Value, decimal.MinValue);

      if (validation.MaxValue != null && validation.MaxValue != decimal.MaxValue)
        validationXml.SetValue(ValidationXml.MaxValue, validation.MaxValue.Value, decimal.MaxValue);

      _scriptSettingsLoader.CreateInParentXml(validationXml, ValidationXml.HostScript,
        validation.HostScript);
      return validationXml;
    }
  }
}
