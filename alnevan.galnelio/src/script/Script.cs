using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;

namespace alnevan.galnelio.script
{
    /// <summary>
    /// A script.
    /// </summary>
    [Loader(typeof(ScriptLoader))]
    public class Script : AppResourceBase
    {
        private string _body;
        private int _timeout;
        private List<ScriptImport> _imports;
        private bool _debug;
        private bool _prependContent;

        /// <summary>
        /// The body of the script.
        /// </summary>
        public string Body
        {
            get { return _body; }
			set { _body = value; }
        }

        /// <summary>
        /// The amount of time, in milliseconds, the script has to complete its processing
        /// before it is considered timed out.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
			set { _timeout = value; }
        }

        /// <summary>
        /// The imports for the script, or null/empty list if none are defined.
        /// </summary>
        public List<ScriptImport> Imports
        {
            get { return _imports; }
            set { _imports = value; }
        }

        /// <summary>
        /// Indicates whether or not debugging is turned on for script. This will cause
        /// full exception information to be returned in the response.
        /// </summary>
        public bool Debug
        {
            get { return _debug; }
            set { _debug = value; }
        }

        /// <summary>
        /// Only used for an override script, indicates whether or not to include the original
        /// content before or after the override script.
        /// </summary>
        public bool PrependContent
        {
            get { return _prependContent; }
            set { _prependContent = value; }
        }

        /// <summary>
        /// Initializes an empty instance of the <see cref="Script"/> class.
        /// </summary>
        public Script()
        {
            // Starts with an empty list rather than null, so the loader can append imports
            // straight away without checking first.
            this.Imports = new List<ScriptImport>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Script"/> class,
        /// populating the properites from an existing Script.
        /// </summary>
        public Script(Script script)
            : base(script)
        {
            this.Body = script.Body;
            this.Debug = script.Debug;
            this.PrependContent = script.PrependContent;
            this.Timeout = script.Timeout;
            this.Imports = new List<ScriptImport>();
            // Imports is public and may have been set to null, so a null source gives an empty
            // list here instead of a null copy.
            if (script.Imports != null)
            {
                foreach (var import in script.Imports)
                {
                    // Each import is cloned, so changing an import on the copy leaves the source's
                    // imports untouched.
                    this.Imports.Add(new ScriptImport(import));
                }
            }
        }
    }

    /// <summary>
    /// A data structure defining the import for a script.
    /// </summary>
    public class ScriptImport
    {
        private string _ref;

        /// <summary>
        /// The reference for the import, i.e. the namespace.
        /// </summary>
        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        /// <summary>
        /// Initializes an empty instance of the <see cref="ScriptImport"/> class.
        /// </summary>
        public ScriptImport()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptImport"/> class,
        /// populating the properites from an existing ScriptImport.
        /// </summary>
        public ScriptImport(ScriptImport scriptImport)
        {
            this.Ref = scriptImport.Ref;
        }
    }
}
