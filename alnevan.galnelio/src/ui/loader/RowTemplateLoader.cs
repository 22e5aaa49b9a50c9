/*
 * Converts a RowTemplate to and from XML. The name and editable flag are stored as values, and a
 * Controls element holds Control children, each mapped through ControlLoader in document order.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class RowTemplateLoader : LoaderBase<RowTemplate>
  {
    public RowTemplateLoader() : base(RowTemplateXml.RowTemplate, RowTemplateXml.RowTemplates) { }

    protected override void createFromXml(XElement templateXml, RowTemplate template)
    {
      template.Name = templateXml.GetString(RowTemplateXml.Name);
      template.IsEditable = templateXml.GetBool(RowTemplateXml.IsEditable);

      XElement controlsXml = templateXml.Element(RowTemplateXml.Controls);
      if (controlsXml != null)
      {
        var loader = new ControlLoader();

        // Only children named Control are read, and other elements under Controls are skipped.
        // Each control is appended to the existing Controls collection rather than replacing it.
        foreach (XElement controlXml in controlsXml.Elements(ControlXml.Control))
        {
          Control control = loader.CreateFromXml(controlXml);
          template.Controls.Add(control);
        }
      }
    }

    protected override void createXml(RowTemplate template, XElement templateXml)
    {
      templateXml.SetValue(RowTemplateXml.Name, template.Name);
      templateXml.SetValue(RowTemplateXml.IsEditable, template.IsEditable);

      // A non-null but empty Controls list still writes an empty Controls element.
      if (template.Controls != null)
      {
        var loader = new ControlLoader();
        var controlsXml = new XElement(RowTemplateXml.Controls);

        foreach (Control control in template.Controls)
        {
          XElement controlXml = loader.CreateXml(control);
          controlsXml.Add(controlXml);
        }

        templateXml.Add(controlsXml);
      }
    }
  }
}
