/*
 * Reads and writes a SelectTemplate, which appears either as a plain reference string or as a full
 * element with name, qualifiers and nested Attribute selects. CreateFromParentXml and
 * CreateInParentXml choose between the two forms. Nested selects go through SelectLoader's
 * template path, and SelectLoader in turn calls this loader for each select's template.
 */
namespace alnevan.galnelio.data.loader {
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;
    using System;
    using System.Linq;
    using System.Xml.Linq;

    public class SelectTemplateLoader : LoaderBase<SelectTemplate> {

        public SelectTemplateLoader() : base("SelectTemplate", "SelectTemplates") {

        }

        public SelectTemplate CreateFromParentXml(XElement parentXml, string attributeOrElementName) {

            // The string form wins: a non-empty value gives a template holding only Ref, and no
            // element is read.
            string selectTemplateRef = parentXml.GetString(attributeOrElementName);

            if (!string.IsNullOrEmpty(selectTemplateRef)) {
                return new SelectTemplate {
                    Ref = selectTemplateRef
                };
            }

            // The full element is read only when the string form is empty.
            XElement selectTemplateXml = parentXml.Element(attributeOrElementName);
            if (selectTemplateXml != null) {
                return this.CreateFromXml(selectTemplateXml);
            }

            // Null means neither form was found, so the select gets no template.
            return null;
        }

        public void CreateInParentXml(XElement parentXml, string attributeOrElementName, SelectTemplate selectTemplate) {

            // A missing template is never written.
            if (selectTemplate == null) {
                return;
            }

            // The short form is used only when both qualifiers are empty and Ref is set. For
            // example, Ref "r" with no qualifiers is written as a value, but adding a
            // NameQualifier writes the full element. The short form keeps only Ref, so Name is not
            // written.
            if (string.IsNullOrEmpty(selectTemplate.NameQualifier) &&
                string.IsNullOrEmpty(selectTemplate.AliasQualifier) &&
                !string.IsNullOrEmpty(selectTemplate.Ref)) {
                parentXml.SetValue(attributeOrElementName, selectTemplate.Ref);
                return;
            }

            parentXml.Add(this.CreateXml(selectTemplate, attributeOrElementName));
        }


        protected override void createFromXml(XElement selectTemplateXml, SelectTemplate selectTemplate) {
            selectTemplate.Name = selectTemplateXml.GetString("Name");
            selectTemplate.Ref = selectTemplateXml.GetString("Ref");
            selectTemplate.NameQualifier = selectTemplateXml.GetString("NameQualifier");
            selectTemplate.AliasQualifier = selectTemplateXml.GetString("AliasQualifier");
            // Only direct Attribute children become selects, built through the template path, so
            // MaxLevel is not taken from the XML.
            if (selectTemplateXml.Elements("Attribute").Any()) {
                var loader = new SelectLoader();
                foreach (XElement elem in selectTemplateXml.Elements("Attribute")) {
                    selectTemplate.Select.Add(loader.CreateFromTemplateXml(elem));

                }
            }
        }

        protected override void createXml(SelectTemplate selectTemplate, XElement selectTemplateXml) {
            selectTemplateXml.SetValue("Name", selectTemplate.Name);
            selectTemplateXml.SetValue("Ref", selectTemplate.Ref);
            selectTemplateXml.SetValue("NameQualifier", selectTemplate.NameQualifier);
            selectTemplateXml.SetValue("AliasQualifier", selectTemplate.AliasQualifier);
            // Each nested select is written under its own ElementType name, which the read side
            // finds only when that name is Attribute.
            if (selectTemplate.Select != null && selectTemplate.Select.Count > 0) {
                var loader = new SelectLoader();
                foreach (Select select in selectTemplate.Select) {
                    selectTemplateXml.Add(loader.CreateXml(select));
                }
            }
        }
    }
}
