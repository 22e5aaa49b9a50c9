/*
 * Converts Select objects to and from XML, recursing into child Attribute selects. Sort, where,
 * platform script, select template and data-function parameters go to their own loaders.
 * CreateFromXml passes Name and MaxLevel (default 1) to the Select constructor.
 * CreateFromTemplateXml sets only Name, so MaxLevel comes from the parameterless constructor. Both
 * then run the shared private createFromXml, which passes the template flag down to nested
 * attributes. The source element's name is kept in ElementType and reused as the element name on
 * write.
 */
namespace alnevan.galnelio.data.loader {
    using alnevan.galnelio.condition.loader;
    using alnevan.galnelio.entity;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.parameter;
    using alnevan.galnelio.parameter.loader;
    using alnevan.galnelio.script.loader;
    using alnevan.galnelio.utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;



    public class SelectLoader {

        /// <summary>
        /// Static and created once in the static constructor, so every SelectLoader shares one
        /// parameter collection loader.
        /// </summary>
        static ParameterCollectionLoader _parameterCollectionLoader;

        static SelectLoader() {
            _parameterCollectionLoader = new ParameterCollectionLoader();
        }

        public Select CreateFromTemplateXml(XElement selectXml) {


            Select select = new Select();

            select.Name = selectXml.GetString("Name");
            // Name is set before the shared routine, and the true flag makes nested attributes use
            // this template path too.
            createFromXml(select, selectXml, true);

            return select;
        }


        public Select CreateFromXml(XElement selectXml) {

            // A missing MaxLevel means 1, which matches CreateXml writing MaxLevel only when above
            // 1.
            Select select = new Select(selectXml.GetString("Name"), selectXml.GetInt("MaxLevel", 1));

            createFromXml(select, selectXml, false);

            return select;
        }


        private void createFromXml(Select select, XElement selectXml, bool createFromTemplate) {
            select.KeyOnly = selectXml.GetBool("KeyOnly");
            select.CopyMode = EnumHelper<SelectCopyMode>.Parse(selectXml.GetString("CopyMode"), SelectCopyMode.Default);

            // Alias is set only when non-empty; otherwise the alias left by construction stays.
            string name = selectXml.GetString("Alias", string.Empty);
            if (!string.IsNullOrEmpty(name)) {
                select.Alias = name;
            }

            select.Type = selectXml.GetEnum<SelectType>("Type", SelectType.Default);
            // The element's own name is kept so that CreateXml writes the select back under the
            // same element name.
            select.ElementType = selectXml.Name.ToString();

            // DataType is touched only when a DataType attribute exists; otherwise the select's
            // current data type stays.
            if (selectXml.Attribute("DataType") != null) {
                select.DataType = EnumHelper<EntityAttributeDataType>.Parse(selectXml.GetString("DataType"), EntityAttributeDataType.Default);
            }
            select.DefaultMode = selectXml.GetEnum<DefaultModeType>("DefaultMode", DefaultModeType.Default);

            // Elements never returns null, so with no Attributes element the loop runs zero times.
            // Attribute children of every Attributes element are collected.
            var attributes = selectXml.Elements("Attributes");
            if (attributes != null) {
                foreach (XElement elem in (attributes.Elements("Attribute"))) {

                    // The template flag carries down, so nested selects are built the same way as
                    // their parent.
                    if (createFromTemplate) {
                        select.Attributes.Add(this.CreateFromTemplateXml(elem));
                    } else {
                        select.Attributes.Add(this.CreateFromXml(elem));
                    }
                }
            }

            // The Order child holds the sort list, matching the Order element that CreateXml
            // writes.
            if (selectXml.Element("Order") != null) {
                var sortLoader = new SortLoader();
                select.Sort = sortLoader.CreateListFromXml(selectXml.Element("Order"));
            }

            if (selectXml.Element("Where") != null) {
                var loader = new ConditionalLoader();
                select.Where = loader.CreateListFromXml(selectXml.Element("Where"));
            }

            var pScriptLoader = new ScriptSettingsLoader();
            select.PlatformScript = pScriptLoader.CreateFromParentXml(selectXml, "PlatformScript");

            var stLoader = new SelectTemplateLoader();
            select.SelectTemplate = stLoader.CreateFromParentXml(selectXml, "SelectTemplate");

            select.LinkedEntityDef = selectXml.GetString("LinkedEntityDef");
            select.Description = selectXml.GetString("Description");
            select.Label = selectXml.GetString("Label");

            select.WorkflowContextMode = selectXml.GetEnum<WorkflowContextModeType>("WorkflowContextMode",
                WorkflowContextModeType.Default);

            // Only SourcePath is read into the default; without a Default element, Default is left
            // as it was.
            XElement defaultXml = selectXml.Element("Default");
            if (defaultXml != null) {
                SelectDefault @default = new SelectDefault();
                @default.SourcePath = defaultXml.GetString("SourcePath");
                select.Default = @default;
            }

            select.DataFunction = selectXml.GetString("DataFunction");
            select.DataFunctionParameters = _parameterCollectionLoader.CreateFromParentXml(selectXml, "DataFunctionParameters");

        }

        /// <summary>
        /// The element is named by ElementType, so a select written here and read back keeps its
        /// element name.
        /// </summary>
        public XElement CreateXml(Select select) {

            XElement selectXml = new XElement(select.ElementType);

            selectXml.SetValue("Name", select.Name);
            selectXml.SetValue("Type", EnumHelper<SelectType>.ToString(select.Type), SelectType.Default.ToString());
            selectXml.SetValue("DefaultMode", EnumHelper<DefaultModeType>.ToString(select.DefaultMode), DefaultModeType.Default.ToString());
            selectXml.SetValue("CopyMode", EnumHelper<SelectCopyMode>.ToString(select.CopyMode), SelectCopyMode.Default.ToString());
            selectXml.SetValue("DataFunction", select.DataFunction);

            // Alias is written only when it differs from Name. For example, Name "Total" with
            // Alias "Total" writes no Alias, and reading it back leaves the constructed alias.
            if (select.Alias != select.Name) {
                selectXml.SetAttributeValue("Alias", select.Alias);
            }

            // Only values above 1 are written, so 1, 0 or a negative MaxLevel all read back as 1.
            if (select.MaxLevel > 1) {
                selectXml.SetAttributeValue("MaxLevel", select.MaxLevel);
            }

            if (select.DataType != EntityAttributeDataType.Default) {
                selectXml.SetAttributeValue("DataType", select.DataType.ToString());
            }

            // Child selects are written recursively under a single Attributes element.
            if (select.Attributes != null && select.Attributes.Count > 0) {
                XElement attributesXml = new XElement("Attributes");
                foreach (Select attributeSelect in select.Attributes) {
                    attributesXml.Add(this.CreateXml(attributeSelect));
                }
                selectXml.Add(attributesXml);
            }

            // Sorts go under an Order element, and conditions under a Where element, which are the
            // names the read side looks for.
            if (select.Sort != null && select.Sort.Count > 0) {
                var sortLoader = new SortLoader();
                selectXml.Add(sortLoader.CreateXmlFromList(select.Sort, "Order"));
            }

            if (select.Where != null && select.Where.Count > 0) {
                var loader = new ConditionalLoader();
                selectXml.Add(loader.CreateXmlFromList(select.Where, "Where"));
            }

            var pScriptLoader = new ScriptSettingsLoader();
            pScriptLoader.CreateInParentXml(selectXml, "PlatformScript", select.PlatformScript);

            var stLoader = new SelectTemplateLoader();
            stLoader.CreateInParentXml(selectXml, "SelectTemplate", select.SelectTemplate);

            selectXml.SetValue("LinkedEntityDef", select.LinkedEntityDef);
            selectXml.SetValue("Description", select.Description);
            selectXml.SetValue("Label", select.Label);
            selectXml.SetValue("WorkflowContextMode",
                EnumHelper<WorkflowContextModeType>.ToString(select.WorkflowContextMode),
                WorkflowContextModeType.Default.ToString());
            selectXml.SetValue("KeyOnly", select.KeyOnly, false);

            if (select.Default != null) {
                XElement defaultXml = new XElement("Default");
                defaultXml.SetValue("SourcePath", select.Default.SourcePath);
                selectXml.Add(defaultXml);
            }

            // Parameters are written only when the collection is non-null.
            if (select.DataFunctionParameters != null) {
                _parameterCollectionLoader.CreateInParentXml(selectXml, "DataFunctionParameters", select.DataFunctionParameters);
            }

            return selectXml;
        }


        /// <summary>
        /// Wraps each select's element in a parent named Select.
        /// </summary>
        public XElement CreateListXml(IEnumerable<Select> selects) {
            return new XElement("Select", selects.Select(this.CreateXml));
        }

        /// <summary>
        /// Every child element is read as a select whatever its name, through the template path.
        /// </summary>
        public List<Select> CreateListFromTemplateXml(XElement parentXml) {
            return parentXml.Elements().Select(this.CreateFromTemplateXml).ToList();

        }

        public List<Select> CreateListFromXml(XElement parentXml) {
            return parentXml.Elements().Select(this.CreateFromXml).ToList();
        }

        /// <summary>
        /// The caller chooses the parent element name; an empty sequence gives an empty parent.
        /// </summary>
        public XElement CreateXmlFromList(IEnumerable<Select> selects, string parentElementName) {
            XElement parentXml = new XElement(parentElementName);

            foreach (Select select in selects) {
                parentXml.Add(this.CreateXml(select));
            }
            return parentXml;
        }
    }
}
