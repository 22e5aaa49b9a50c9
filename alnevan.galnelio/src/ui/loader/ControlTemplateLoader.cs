/*
 * Reads and writes control templates, which are app resources holding a raw Control XML fragment
 * plus optional default parameters. The base AppResourceLoaderBase handles the shared resource
 * fields first, and this class then adds or reads its two extra child elements. Both children are
 * optional in both directions.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.parameter.loader;

namespace alnevan.galnelio.ui.loader
{

	public class ControlTemplateLoader : AppResourceLoaderBase<ControlTemplate>
	{

        public ControlTemplateLoader() : base("ControlTemplate", "ControlTemplates")
		{			
		}
    

		/// <summary>
		/// Leaves Control and DefaultParameters untouched when their elements are absent, so an
		/// object that already holds values keeps them.
		/// </summary>
		protected override void createFromXml(XElement controlTemplateXml, ControlTemplate controlTemplate)
		{					
            base.createFromXml(controlTemplateXml, controlTemplate);

            XElement controlXml = controlTemplateXml.Element("Control");
            if (controlXml != null)
            {
                // Keeps the Control element as an XmlData wrapper instead of parsing it into typed
                // settings.
                controlTemplate.Control = new alnevan.galnelio.xml.XmlData(controlXml);
            }

            XElement defaultParametersXml = controlTemplateXml.Element("DefaultParameters");
            if (defaultParametersXml != null)
            {
                ParameterCollectionLoader parametervalues = new ParameterCollectionLoader();
                controlTemplate.DefaultParameters = parametervalues.CreateFromXml(defaultParametersXml);
            }
		}
      

		protected override void createXml(ControlTemplate controlTemplate, XElement controlTemplateXml)
		{
            base.createXml(controlTemplate, controlTemplateXml);

            // Control is written only when it exists and its Value has content. A template whose
            // Control is set but empty comes back without a Control element.
            if (controlTemplate.Control != null && !string.IsNullOrEmpty(controlTemplate.Control.Value))
            {
                controlTemplateXml.Add(controlTemplate.Control.ToXml());
            }

            if (controlTemplate.DefaultParameters != null)
            {
                ParameterCollectionLoader parameterLoader = new ParameterCollectionLoader();
                // The element name is passed to the parameter loader so it matches the name read
                // in createFromXml.
                controlTemplateXml.Add(parameterLoader.CreateXml(controlTemplate.DefaultParameters, "DefaultParameters"));
            }
		}

	}
}
