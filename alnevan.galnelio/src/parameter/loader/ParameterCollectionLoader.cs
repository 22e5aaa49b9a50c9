/*
 * Reads and writes a ParameterCollection under a parent element in one of two forms: a compact
 * string handled by ParameterHelper, or a child element holding one Parameter element per
 * parameter. ParameterCollectionLoader chooses the form and passes each element to a
 * ParameterLoader it owns. ParameterLoader maps the name, value, data type, path and optional When
 * conditions. A DateTime parameter writes its value from ValueDateTime in sortable text, not from
 * the string Value.
 */
using System;
using System.Xml.Linq;
using System.Text;
using System.Linq;

using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.parameter.loader
{
    /**********/
    /* Loader */
    /**********/

    public class ParameterCollectionLoader : LoaderBase<ParameterCollection>
    {
        /// <summary>
        /// The same name, Parameters, is used for both the singular and plural element. Each
        /// constructor builds a ParameterLoader and passes the session on when one is given.
        /// </summary>
        public ParameterCollectionLoader()
            : base("Parameters", "Parameters")
        {
            _parameterLoader = new ParameterLoader();
        }

        public ParameterCollectionLoader(SessionInstance session)
            : base("Parameters", "Parameters", session)
        {
            _parameterLoader = new ParameterLoader(session);
        }

        protected ParameterCollectionLoader(string singularXmlName, string pluralXmlName)
            : base(singularXmlName, pluralXmlName)
        {
            _parameterLoader = new ParameterLoader();
        }

        protected ParameterCollectionLoader(string singularXmlName, string pluralXmlName, SessionInstance session)
            : base(singularXmlName, pluralXmlName, session)
        {
            _parameterLoader = new ParameterLoader(session);
        }

        /// <summary>
        /// Tries the string form first: any non-empty value from GetString is used, and only
        /// otherwise is a child element parsed. With neither, an empty collection is returned,
        /// never null.
        /// </summary>
        public ParameterCollection CreateFromParentXml(XElement parentXml, string elementName)
        {
            if (!string.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                return ParameterHelper.CreateParameters(parentXml.GetString(elementName));
            }

            if (parentXml.Element(elementName) != null)
            {
                XElement parametersXml = parentXml.Element(elementName);
                return CreateFromXml(parametersXml);
            }
            else
            {
                return new ParameterCollection();
            }
        }

        public void CreateInParentXml(XElement parentXml, string elementName, ParameterCollection parameters)
        {
            // An empty collection writes nothing, which CreateFromParentXml reads back as an empty
            // collection.
            if (parameters.Count == 0)
            {
                return;
            }

            // The compact string cannot hold When conditions, data types or paths, so one such
            // parameter forces the whole list into the element form. This assumes When is never
            // null, unlike the check in ParameterLoader.createXml.
            if (parameters.Any(p => p.When.Count > 0 || p.DataType != EntityAttributeDataType.Default || !string.IsNullOrEmpty(p.Path)))
            {
                XElement parametersXml = CreateXml(parameters, elementName);

                parentXml.Add(parametersXml);
            }
            else
            {
                // Without conditions, data types or paths every parameter fits in the string form,
                // which CreateFromParentXml reads first.
                string str = ParameterHelper.CreateParameterString(parameters);

                parentXml.SetValue(elementName, str);
            }
        }

        protected override void createFromXml(XElement parametersXml, ParameterCollection parameters)
        {
            // Only direct children named Parameter are read, and each parsed parameter is appended
            // to the collection passed in.
            foreach (XElement parameterXml in parametersXml.Elements("Parameter"))
            {
                parameters.Add(_parameterLoader.CreateFromXml(parameterXml));
            }
        }

        protected override void createXml(ParameterCollection parameters, XElement parametersXml)
        {
            foreach (Parameter parameter in parameters)
            {
                parametersXml.Add(_parameterLoader.CreateXml(parameter));
            }
        }

        /// <summary>
        /// Every constructor sets this before the loader can be used.
        /// </summary>
        private ParameterLoader _parameterLoader; 

    } //class ParameterCollectionLoader


    public class ParameterLoader : LoaderBase<Parameter>
    {
        public ParameterLoader()
            : base("Parameter", "Parameters")
        {
        }

        public ParameterLoader(SessionInstance session)
            : base("Parameter", "Parameters", session)
        {
        }

        protected override void createFromXml(XElement parameterXml, Parameter parameter)
        {
            // Value is read as a string whatever the DataType, and DataType falls back to
            // EntityAttributeDataType.Default.
            parameter.Name = parameterXml.GetString("Name");

            parameter.Value = parameterXml.GetString("Value");
            parameter.DataType = parameterXml.GetEnum<EntityAttributeDataType>("DataType", EntityAttributeDataType.Default);

            parameter.Path = parameterXml.GetString("Path");

            // Always set value datetime value for DateTime DataType even if it looks like we set it in the string
            //    value - some v1 populates both
            if (parameter.DataType == EntityAttributeDataType.DateTime)
            {
                // DateTime.MinValue is passed as the fallback, so a DateTime parameter with no
                // usable Value ends up with MinValue.
                DateTime valueDateTime = parameterXml.GetDateTime("Value", DateTime.MinValue);

                parameter.ValueDateTime = valueDateTime;
            }

            // When is assigned only if a When element exists; otherwise the parameter keeps
            // whatever When it already had.
            XElement whenXml = parameterXml.Element("When");

            if (whenXml != null)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();

                parameter.When = conditionalLoader.CreateListFromXml(whenXml);
            }
        }

        protected override void createXml(Parameter parameter, XElement parameterXml)
        {
            parameterXml.SetValue("Name", parameter.Name);
            parameterXml.SetValue("DataType", parameter.DataType, EntityAttributeDataType.Default);

            // For a DateTime parameter only ValueDateTime is written, in the "s" pattern
            // yyyy-MM-ddTHH:mm:ss, and the string Value is not. A MinValue date writes no Value,
            // which reads back as MinValue through the GetDateTime fallback.
            if (parameter.DataType == EntityAttributeDataType.DateTime)
            {
                if (parameter.ValueDateTime != DateTime.MinValue)
                {
                    DateTime valueDateTime = parameter.ValueDateTime;
                    parameterXml.SetValue("Value", valueDateTime.ToString("s"));
                }
            }
            else
            {
                parameterXml.SetValue("Value", parameter.Value);
            }

            parameterXml.SetValue("Path", parameter.Path);

            // When is written only if it holds at least one condition, so a null list and an empty
            // list both leave no When element.
            if (parameter.When != null && parameter.When.Count >0)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();

                parameterXml.Add(conditionalLoader.CreateXmlFromList(parameter.When, "When"));
            }
        }
    } // class ParameterLoader
} //namespace alnevan.galnelio.parameter.loader
