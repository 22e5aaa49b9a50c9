/*
 * Element and list names that TemplateContainerLoader uses for templates.
 */
namespace alnevan.galnelio.ui.loader
{
  public class TemplateContainerXml
  {
    public const string Template = "Template";
    public const string Templates = "Templates";
  }
}
