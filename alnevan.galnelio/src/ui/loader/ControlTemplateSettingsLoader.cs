/*
 * Reads and writes settings for a control that is built from a named template. The settings hold
 * the template name, an InlineChildren flag and an optional parameter collection. Scalar values go
 * through the GetString, GetBool and SetValue helpers, and parameters are delegated to
 * ParameterCollectionLoader under a Parameters element.
 */
using System.Xml.Linq;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Represents the XML serializer.  Use this class to load and save XML.
    /// </summary>
    public class ControlTemplateSettingsLoader : alnevan.galnelio.loader.LoaderBase<ControlTemplateSettings>
    {

        /// <summary>
        /// "TemplateSettings" is the same name that ControlSettingsLoader switches on for this
        /// loader.
        /// </summary>
        public ControlTemplateSettingsLoader()
            : base("TemplateSettings", "TemplateSettings")
        {
        }
        protected override void createFromXml(XElement controlTemplateSettingsXml,
            ControlTemplateSettings controlTemplateSettings)
        {
            controlTemplateSettings.Template = controlTemplateSettingsXml.GetString("Template");
            controlTemplateSettings.InlineChildren = controlTemplateSettingsXml.GetBool("InlineChildren");
            
            // Parameters is assigned only when the element exists, so reading XML without one
            // leaves the existing value in place.
            XElement parametersXml = controlTemplateSettingsXml.Element("Parameters");
            if (parametersXml != null)
            {
                ParameterCollectionLoader parametervalues = new ParameterCollectionLoader();
                controlTemplateSettings.Parameters = parametervalues.CreateFromXml(parametersXml);
            }
        }

        protected override void createXml(ControlTemplateSettings controlTemplateSettings,
            XElement controlTemplateSettingsXml)
        {
            controlTemplateSettingsXml.SetValue("Template", controlTemplateSettings.Template);
            controlTemplateSettingsXml.SetValue("InlineChildren", controlTemplateSettings.InlineChildren);
            // A null Parameters writes no element, and that matches the read side, which tolerates
            // its absence.
            if (controlTemplateSettings.Parameters != null)
            {
                ParameterCollectionLoader parameterLoader = new ParameterCollectionLoader();
                controlTemplateSettingsXml.Add(parameterLoader.CreateXml(controlTemplateSettings.Parameters, "Parameters"));
            }
        }
    }
}
