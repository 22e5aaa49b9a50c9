using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.script.loader
{
    /// <summary>
    /// A loader for a <see cref="ScriptSettings"/>.
    /// </summary>
    public class ScriptSettingsLoader : LoaderBase<ScriptSettings>
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ScriptSettingsLoader"/> class.
        /// </summary>
        public ScriptSettingsLoader()
            : base("ScriptSettings", "ScriptSettings")
        {
        }

        /// <summary>
        /// Populates an instance from the specified XML.
        /// </summary>
        /// <param name="scriptSettingsXml">The XML to get the script settings from.</param>
        /// <param name="scriptSettings">The instance to populate.</param>
        protected override void createFromXml(XElement scriptSettingsXml, ScriptSettings scriptSettings)
        {
            scriptSettings.Script = scriptSettingsXml.GetString("Script");

            var parametersXml = scriptSettingsXml.Element("Parameters");
            if (parametersXml != null)
            {
                var loader = new ParameterCollectionLoader();
                // The loaded collection replaces the one the constructor created instead of being
                // merged into it.
                scriptSettings.Parameters = loader.CreateFromXml(parametersXml);
            }

            // deserializeMethodRedirects
            var methodRedirectsXml = scriptSettingsXml.Element("MethodRedirects");
            if (methodRedirectsXml != null)
            {
                foreach (var methodRedirectXml in methodRedirectsXml.Elements("MethodRedirect"))
                {
                    var methodRedirect = new MethodRedirect();
                    methodRedirect.From = methodRedirectXml.GetString("From");
                    methodRedirect.To = methodRedirectXml.GetString("To");
                    // Relies on MethodRedirects being the list the constructor created. Redirects
                    // are appended in the order they appear in the document.
                    scriptSettings.MethodRedirects.Add(methodRedirect);
                }
            }
        }

        /// <summary>
        /// Writes the script settings into the specified XML.
        /// </summary>
        /// <param name="scriptSettings">The script settings to serialize.</param>
        /// <param name="scriptSettingsXml">The XML to populate.</param>
        protected override void createXml(ScriptSettings scriptSettings, XElement scriptSettingsXml)
        {
            scriptSettingsXml.SetValue("Script", scriptSettings.Script);

            // The Parameters element is left out when there are none, so on load the constructor's
            // empty collection stays.
            if (scriptSettings.Parameters != null && scriptSettings.Parameters.Any())
            {
                var loader = new ParameterCollectionLoader();
                scriptSettingsXml.Add(loader.CreateXml(scriptSettings.Parameters, "Parameters"));
            }

            // serializeMethodRedirects
            if (scriptSettings.MethodRedirects != null && scriptSettings.MethodRedirects.Any())
            {
                var methodRedirectsXml = new XElement("MethodRedirects");
                foreach (var methodRedirect in scriptSettings.MethodRedirects)
                {
                    var methodRedirectXml = new XElement("MethodRedirect");
                    methodRedirectXml.SetValue("From", methodRedirect.From);
                    methodRedirectXml.SetValue("To", methodRedirect.To);
                    methodRedirectsXml.Add(methodRedirectXml);
                }
                scriptSettingsXml.Add(methodRedirectsXml);
            }
        }

        /// <summary>
        /// Creates the XML from a <see cref="ScriptSettings"/> under the specified
        /// attribute or element name in the parent XML.
        /// </summary>
        /// <param name="parentXml">The parent XML to create the XML from the <see cref="ScriptSettings"/> under.</param>
        /// <param name="attributeOrElementName">The name of the attribute or element to create.</param>
        /// <param name="scriptSettings">The <see cref="ScriptSettings"/> to serialize.</param>
        public void CreateInParentXml(XElement parentXml, string attributeOrElementName,
            ScriptSettings scriptSettings)
        {
            // With no script name nothing is written, so CreateFromParentXml will later return an
            // empty instance for this name.
            if (scriptSettings == null || string.IsNullOrEmpty(scriptSettings.Script))
            {
                return;
            }
            // A script name with no parameters or redirects is written in short form through
            // SetValue, the same call used elsewhere for simple values. Otherwise a full child
            // element is written. This assumes Parameters and MethodRedirects are not null, so a
            // copy made from settings whose Parameters was null would throw here.
            if (scriptSettings.Parameters.Count == 0 && scriptSettings.MethodRedirects.Count == 0
                && !string.IsNullOrEmpty(scriptSettings.Script))
            {
                parentXml.SetValue(attributeOrElementName, scriptSettings.Script);
            }
            else
            {
                parentXml.Add(this.CreateXml(scriptSettings, attributeOrElementName));
            }
        }

        /// <summary>
        /// Creates a <see cref="ScriptSettings"/> from the parent XML of the specified
        /// XML attribute or element name.
        /// </summary>
        /// <param name="parentXml">The parent XML to create the <see cref="ScriptSettings"/> from.</param>
        /// <param name="attributeOrElementName">The name of the attribute or element in the parent XML.</param>
        /// <returns>The newly created <see cref="ScriptSettings"/>, or an empty instance if not found.</returns>
        public ScriptSettings CreateFromParentXml(XElement parentXml,
            string attributeOrElementName)
        {
            // The short form written by CreateInParentXml is tried first. A non-empty name there
            // means nothing more is read.
            string scriptName = parentXml.GetString(attributeOrElementName);
            if (!string.IsNullOrEmpty(scriptName))
            {
                return new ScriptSettings()
                {
                    Script = scriptName
                };
            }

            // Falls back to the full child element form that holds parameters and redirects.
            var scriptSettingsXml = parentXml.Element(attributeOrElementName);
            if (scriptSettingsXml != null)
            {
                return this.CreateFromXml(scriptSettingsXml);
            }
            // Returns an empty instance rather than null when neither form is present. Its Script
            // is empty.
            return new ScriptSettings();
        }
    }
}
