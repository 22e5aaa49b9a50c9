using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.appresource;
using alnevan.galnelio.xml;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// This class represents a reusable kontrol template that is storred in the catalog
    /// </summary>
    [Loader(typeof(ControlTemplateLoader))]
    public class ControlTemplate : AppResourceBase
    {
        //use this to support the CDATA
        private XmlData _control;
        private ParameterCollection _defaultParameters;
        
        /// <summary>
        /// The original control xml
        /// </summary>
        public XmlData Control
        {
            get { return _control; }
            set
            {
                _control = value;
            }
        }

        /// <summary>
        /// The parameters this template expects to be passed to it
        /// </summary>
        public ParameterCollection DefaultParameters
        {
            get { return _defaultParameters; }
            set { _defaultParameters = value; }
        }

        /// <summary>
        /// Creates an instance of Control Template
        /// </summary>
        public ControlTemplate()
            : base()
        {
            Control = new XmlData();
            DefaultParameters = new ParameterCollection();
        }

        /// <summary>
        /// Creates a copy of the control
        /// </summary>
        /// <param name="controlTemplate">the control template to copy from</param>
        public ControlTemplate(ControlTemplate controlTemplate) 
            : base(controlTemplate)
        {
            //use this to support the CDATA
            Control = new XmlData();
            
            // Only a non-empty template body is copied; a null or empty source leaves the new,
            // empty XmlData in place, so Control is never null after copying.
            if (controlTemplate.Control != null && !string.IsNullOrEmpty(controlTemplate.Control.Value))
            {
                // use this to support the CDATA
                Control.Value = controlTemplate.Control.Value;
            }

            // This assumes the source DefaultParameters is not null, unlike the null check made
            // for Control just above.
            DefaultParameters = new ParameterCollection(controlTemplate.DefaultParameters);
        }
    }
}
