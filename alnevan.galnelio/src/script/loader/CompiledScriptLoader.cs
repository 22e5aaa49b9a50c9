using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.script.loader
{
	/// <summary>
	/// A loader for a <see cref="CompiledScript"/>.
	/// </summary>
	public class CompiledScriptLoader : LoaderBase<CompiledScript>
	{
		/// <summary>
		/// Initializes an instance of the <see cref="CompiledScriptLoader"/> class.
		/// </summary>
		public CompiledScriptLoader()
			: base("CompiledScript", "CompiledScripts")
		{
		}

		/// <summary>
		/// Populates an instance from the specified XML.
		/// </summary>
		/// <param name="compiledScriptXml">The XML to get the compiled script from.</param>
		/// <param name="compiledScript">The instance to populate.</param>
		protected override void createFromXml(XElement compiledScriptXml, CompiledScript compiledScript)
		{
			// Debug and Timeout are read back with GetBool and GetInt. createXml passes defaults
			// of false and 0 when writing them, so a missing value is expected to load as that
			// default.
			compiledScript.Name = compiledScriptXml.GetString("Name");

			var bodyXml = compiledScriptXml.Element("Body");
			if (bodyXml != null)
			{
				// A missing Body element leaves Body as it was instead of setting it to empty.
				compiledScript.Body = bodyXml.Value;
			}

			compiledScript.Debug = compiledScriptXml.GetBool("Debug");
			compiledScript.Timeout = compiledScriptXml.GetInt("Timeout");
		}

		/// <summary>
		/// Writes the compiled script into the specified XML.
		/// </summary>
		/// <param name="compiledScript">The compiled script to serialize.</param>
		/// <param name="compiledScriptXml">The XML to populate.</param>
		protected override void createXml(CompiledScript compiledScript, XElement compiledScriptXml)
		{
			compiledScriptXml.SetValue("Name", compiledScript.Name);

			var bodyXml = new XElement("Body");
            // The body goes in a CDATA section so script text containing markup characters is kept
            // as it is.
            bodyXml.Add(new XCData(compiledScript.Body));

			compiledScriptXml.SetValue("Debug", compiledScript.Debug, false);
			compiledScriptXml.SetValue("Timeout", compiledScript.Timeout, 0);

			// Body is added after the other values, so it is always the last child written.
			compiledScriptXml.Add(bodyXml);
		}
	}
}
