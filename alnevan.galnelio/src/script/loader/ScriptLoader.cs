/*
 * Converts a Script to and from XML, with the base resource loader handling the shared fields
 * before the script-specific ones. Reading takes Debug, PrependContent, Timeout, the Body text and
 * one ScriptImport per Import child. Writing always adds the Debug and PrependContent attributes,
 * but adds the Imports and Body elements only when they have content, with the body wrapped in
 * CDATA.
 */
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.script.loader
{
    /// <summary>
    /// A loader for a <see cref="Script"/>.
    /// </summary>
    public class ScriptLoader : AppResourceLoaderBase<Script>
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ScriptLoader"/> class.
        /// </summary>
        public ScriptLoader()
            : base("Script", "Scripts")
        {
        }

        /// <summary>
        /// Determines if a <see cref="Script">Script</see> is an 'empty shell'.
        /// </summary>
        /// <param name="script">The script to check.</param>
        /// <returns>A boolean indicating if the script is blank or not.</returns>
        public static bool IsEmpty(Script script)
        {
            if (script == null)
            {
                return true;
            }
            // A script counts as empty only when all three parts are missing: no name, no body,
            // and null or zero imports. A script holding just one import is not empty.
            if (string.IsNullOrEmpty(script.Name) && string.IsNullOrEmpty(script.Body) && (script.Imports == null || !script.Imports.Any()))
            {
                return true;
            }
            return false;
        }

        protected override void createFromXml(XElement scriptXml, Script script)
        {
            base.createFromXml(scriptXml, script);

            script.Debug = scriptXml.GetBool("Debug");
            script.PrependContent = scriptXml.GetBool("PrependContent");

            var bodyXml = scriptXml.Element("Body");
            if (bodyXml != null)
            {
                script.Body = bodyXml.Value;
            }

            var importsXml = scriptXml.Element("Imports");
            if (importsXml != null)
            {
                foreach (var importXml in importsXml.Elements("Import"))
                {
                    var import = new ScriptImport()
                    {
                        Ref = importXml.GetString("Ref")
                    };
                    // Imports are appended, so this relies on Imports being non-null, as the
                    // Script constructor leaves it, and keeps any imports the instance already
                    // held.
                    script.Imports.Add(import);
                }
            }

            script.Timeout = scriptXml.GetInt("Timeout");
        }

        protected override void createXml(Script script, XElement scriptXml)
        {
            base.createXml(script, scriptXml);

            scriptXml.Add(new XAttribute("Debug", script.Debug));
            scriptXml.Add(new XAttribute("PrependContent", script.PrependContent));

            // A null or empty import list writes no Imports element at all.
            if (script.Imports != null && script.Imports.Any())
            {
                var importsXml = new XElement("Imports");
                foreach (var import in script.Imports)
                {
                    importsXml.Add(new XElement("Import",
                        new XAttribute("Ref", import.Ref)));
                }
                scriptXml.Add(importsXml);
            }
            scriptXml.SetValue("Timeout", script.Timeout, 0);

            // Body is written last, so this early return skips only the Body element. An empty
            // body therefore writes nothing, and reading that XML back leaves Body unset.
            if (string.IsNullOrEmpty(script.Body))
            {
                return;
            }

            var bodyXml = new XElement("Body");
            bodyXml.Add(new XCData(script.Body));

            scriptXml.Add(bodyXml);
        }
    }
}
