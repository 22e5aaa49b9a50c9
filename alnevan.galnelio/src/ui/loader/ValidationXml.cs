/*
 * XML names for validation rules. Name through MaxValue each name one value that ValidationLoader
 * reads and writes, alongside the Validation element name and Validations.
 */
namespace alnevan.galnelio.ui.loader
{
  public class ValidationXml
  {
    public const string Validations = "Validations";
    public const string Validation = "Validation";
    public const string Name = "Name";
    public const string Length = "Length";
    public const string ValidationDescription = "ValidationDescription";
    public const string Type = "Type";
    public const string HostScript = "HostScript";
    public const string Expression = "Expression";
    public const string CompareToOperator = "CompareToOperator";
    public const string CompareToField = "CompareToField";
    public const string MinValue = "MinValue";
    public const string MaxValue = "MaxValue";
  }
}
