using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.app.loader
{
  /// <summary>
  /// Loader for transferring data between AppOperation and an xml schema.
  /// </summary>
  public class AppOperationLoader : AppResourceLoaderBase<AppOperation>
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public AppOperationLoader() : base(AppOperationXml.Operation, AppOperationXml.Operations) { }

    /// <summary>
    /// Retrieves a AppOperation object based on the specified XML document.
    /// </summary>
    protected override void createFromXml(XElement operationXml, AppOperation operation)
    {
      // The base loader reads the shared resource fields first; the values below then overwrite
      // any of the same name.
      base.createFromXml(operationXml, operation);
      // AppName
      operation.AppName = operationXml.GetString(AppOperationXml.AppName);
      // Command
      operation.Command = operationXml.GetEnum<AppOperationCommand>(AppOperationXml.Command, AppOperationCommand.Unknown);
      // Description
      operation.Description = operationXml.GetString(AppOperationXml.Description);
      // Label
      operation.Label = operationXml.GetString(AppOperationXml.Label);
      // Ref
      operation.Ref = operationXml.GetString(AppOperationXml.Ref);
    }

    /// <summary>
    /// Retrieves an XML document based on the specified AppOperation.
    /// </summary>
    protected override void createXml(AppOperation operation, XElement operationXml)
    {
      // The base fields are written first so the operation-specific values below take precedence
      // for shared names.
      base.createXml(operation, operationXml);
      // AppName
      operationXml.SetValue(AppOperationXml.AppName, operation.AppName);
      // Command
      if (operation.Command != AppOperationCommand.Unknown) operationXml.SetValue(AppOperationXml.Command, operation.Command.ToString());
      // Description
      operationXml.SetValue(AppOperationXml.Description, operation.Description);
      // Label
      operationXml.SetValue(AppOperationXml.Label, operation.Label);
      // Ref
      operationXml.SetValue(AppOperationXml.Ref, operation.Ref);
    }
  }

}
