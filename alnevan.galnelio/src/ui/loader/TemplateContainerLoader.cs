/*
 * Wraps a single control in a template element. Reading maps the Control child into the container,
 * and writing emits that control back, both through one shared ControlLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class TemplateContainerLoader : LoaderBase<TemplateContainer>
  {
    /// <summary>
    /// Because this field is static, every TemplateContainerLoader instance shares this one
    /// ControlLoader.
    /// </summary>
    private static ControlLoader _controlLoader = new ControlLoader();

    public TemplateContainerLoader() : base(TemplateContainerXml.Template, TemplateContainerXml.Templates) { }

    /// <summary>
    /// Map the xml to control
    /// </summary>
    /// <param name="templateXml">Template xml</param>
    /// <param name="template">TemplateContainer instance</param>
    protected override void createFromXml(XElement templateXml, TemplateContainer template)
    {
      // Element returns only the first Control child, so any further Control children are ignored.
      XElement controlXml = templateXml.Element(ControlXml.Control);
      if (controlXml != null)
      {
        Control control = _controlLoader.CreateFromXml(controlXml);
        template.Control = control;
      }
    }

    protected override void createXml(TemplateContainer template, XElement templateXml)
    {
      if (template != null && template.Control != null)
      {
        XElement controlXml = _controlLoader.CreateXml(template.Control);
        templateXml.Add(controlXml);
      }
    }
  }
}
