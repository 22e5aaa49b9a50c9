using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;

/// <summary>
/// Provides conversion utilities for <see cref="WorkflowGuard"/> objects to XML representation
/// </summary>
public class WorkflowGuardLoader : LoaderBase<WorkflowGuard>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="WorkflowGuardLoader"/> class
    /// </summary>
    public WorkflowGuardLoader()
        : base("Guard", "Guards")
    {
    }

    /// <summary>
    /// Builds a <see cref="WorkflowGuard"/> object from the XML representation
    /// </summary>
    /// <param name="workflowGuardXml">
    /// The XML representation of the <see cref="WorkflowGuard"/> object
    /// </param>
    /// <param name="workflowGuard">
    /// The <see cref="WorkflowGuard"/> instance whose properties will be populated
    /// </param>
    protected override void createFromXml(XElement workflowGuardXml, WorkflowGuard workflowGuard)
    {
        // Conditions on the guard passed in are only replaced when a Where element exists;
        // otherwise they stay as they were.
        workflowGuard.Name = workflowGuardXml.GetString("Name");

        ConditionalLoader conditionalLoader = new ConditionalLoader();

        XElement whereXml = workflowGuardXml.Element("Where");
        if (whereXml != null)
        {
            workflowGuard.Conditions = conditionalLoader.CreateListFromXml(whereXml);
        }

        ErrorMessageLoader errorMessageLoader = new ErrorMessageLoader();
        // A guard without an Error element keeps a null Error.
        XElement errorXml = workflowGuardXml.Element("Error");
        if (errorXml != null)
        {
            workflowGuard.Error = errorMessageLoader.CreateFromXml(errorXml);
        }
    }

    /// <summary>
    /// Creates the XML representation of a <see cref="WorkflowGuard"/> object
    /// </summary>
    /// <param name="workflowGuard">
    /// The source <see cref="WorkflowGuard"/> object
    /// </param>
    /// <param name="workflowGuardXml">
    /// The XML representation
    /// </param>
    protected override void createXml(WorkflowGuard workflowGuard, XElement workflowGuardXml)
    {
        // SetAttributeValue removes the attribute when the value is null, so a guard with no Name
        // writes no Name attribute.
        workflowGuardXml.SetAttributeValue("Name", workflowGuard.Name);

        // Any() throws when Conditions is null. An empty list writes no Where element, which the
        // loader reads back by leaving Conditions untouched.
        if (workflowGuard.Conditions.Any())
        {
            ConditionalLoader conditionalLoader = new ConditionalLoader();
            XElement whereXml = conditionalLoader.CreateXmlFromList(workflowGuard.Conditions, "Where");
            workflowGuardXml.Add(whereXml);
        }

        // The Error element follows Where, so the output order is Where then Error; a null Error
        // writes none.
        if (workflowGuard.Error != null)
        {
            XElement errorXML = new ErrorMessageLoader().CreateXml(workflowGuard.Error);
            workflowGuardXml.Add(errorXML);
        }
    }
}
