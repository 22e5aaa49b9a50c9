using System.Collections.Generic;

using alnevan.galnelio.parameter;

namespace alnevan.galnelio.script
{
    /// <summary>
    /// A class to store basic script data in a transport and not an AppFile.
    /// </summary>
    public class ScriptSettings
    {
        private string _script;
        private ParameterCollection _parameters;
        private List<MethodRedirect> _methodRedirects;

        /// <summary>
        /// The unique name of the script.
        /// </summary>
        public string Script
        {
            get { return _script; }
            set { _script = value; }
        }

        /// <summary>
        /// The parameters to use when executing the script, or null if none specified.
        /// </summary>
        /// <remarks>
        /// This differs from the parameters specified within the script itself. Whereas
        /// those parameters act as the placeholder name and type to be used as a parameter
        /// in the script, the parameters specified here are the <em>actual</em> values
        /// for those parameters.
        /// </remarks>
        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// The collection of <see cref="MethodRedirect"/> definitions to use during execution of the script.
        /// </summary>
        public List<MethodRedirect> MethodRedirects
        {
            get { return _methodRedirects; }
            set { _methodRedirects = value; }
        }

        /// <summary>
        /// Initializes an empty instance of the <see cref="ScriptSettings"/> class.
        /// </summary>
        public ScriptSettings()
        {
            // Parameters and MethodRedirects start empty rather than null, so the loader and
            // CreateInParentXml can use them without creating them first.
            this.Parameters = new ParameterCollection();
            this.MethodRedirects = new List<MethodRedirect>();
            // Script starts as an empty string, which CreateInParentXml treats the same as no
            // script and writes nothing for.
            this.Script = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptSettings"/> class,
        /// populating the properites from an existing ScriptSettings.
        /// </summary>
        public ScriptSettings(ScriptSettings scriptSettings)
        {
            this.Script = scriptSettings.Script;
            // When the source has null Parameters the copy keeps null here, because the
            // constructor without arguments is not run. The collection is only copied when the
            // source has one.
            if (scriptSettings.Parameters != null)
            {
                this.Parameters = new ParameterCollection(scriptSettings.Parameters);
            }
            this.MethodRedirects = new List<MethodRedirect>();
            if (scriptSettings.MethodRedirects != null)
            {
                foreach (var methodRedirect in scriptSettings.MethodRedirects)
                {
                    // A new MethodRedirect is built for each entry and only From and To are
                    // copied, so later edits to the source's redirects do not reach this copy.
                    this.MethodRedirects.Add(new MethodRedirect()
                    {
                        From = methodRedirect.From,
                        To = methodRedirect.To
                    });
                }
            }
        }

        public ParameterCollection GetParameters()
        {
            return this.Parameters;
        }
    }
}
