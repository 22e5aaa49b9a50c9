using System.Linq;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.ui
{
	/// <summary>
	/// This settings control is responsible for pulling in the ControlTemplate from the catalog.  The Template attribute
	/// contains the relative file and path to a control within the path configured in the appsource configuration file.
	/// </summary>
	public class ControlTemplateSettings : ControlSettings
	{
		private string _template;
		private ParameterCollection _parameters;
		private bool _inlineChildren;

		/// <summary>
		/// Gets or sets the template.
		/// </summary>
		/// <value>
		/// The template.
		/// </value>
		public string Template
		{
			get { return _template; }
			set { _template = value; }
		}

		/// <summary>
		/// Gets or sets the parameters.
		/// </summary>
		/// <value>
		/// The parameters.
		/// </value>
		public ParameterCollection Parameters
		{
			get { return _parameters; }
			set { _parameters = value; }
		}

		/// <summary>
		/// If this is set to true, the Children inside the ControlTemplateSettings are inserted into the ControlTemplate's ContainerPlacementSettings,
		/// and the contents of the ContainerPlacementSettings are ignored. This allows you to automatically place children in a template.
		/// </summary>
		/// <value>
		/// <c>true</c> if [inline children]; otherwise, <c>false</c>.
		/// </value>
		public bool InlineChildren
		{
			get { return _inlineChildren; }
			set { _inlineChildren = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlTemplateSettings" /> class.
		/// </summary>
		public ControlTemplateSettings()
			: base()
		{
			Parameters = new ParameterCollection();
		}

		/// <summary>
		/// This constructor does not chain to the base copy constructor, so only the members of
		/// this class are taken from the source.
		/// </summary>
		public ControlTemplateSettings(ControlTemplateSettings controlTemplateSettings)
		{
			Template = controlTemplateSettings.Template;
			InlineChildren = controlTemplateSettings.InlineChildren;
			
			// A null parameter collection in the source becomes an empty one, so Parameters is
			// never null on the copy.
			if (controlTemplateSettings.Parameters == null)
			{
				Parameters = new ParameterCollection();
			}
			else
			{
				// The collection is built from the source and then every parameter is added again
				// as a new copy, so the result can hold each parameter more than once depending on
				// what this constructor of ParameterCollection does.
				Parameters = new ParameterCollection(controlTemplateSettings.Parameters);

				foreach (var parameter in controlTemplateSettings.Parameters)
				{
					Parameters.Add(new Parameter(parameter));
				}
			}
		}
	}
}
