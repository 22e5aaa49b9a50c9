/*
 * Log action of kind Form that adds a FormName setting. A new instance's collection is named Form,
 * the name LogActionFactory maps back to this class.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
	public class Form : LogAction<Form>
	{
		#region Names

		private static class Names
		{
			public const string FormName = "FormName";
		}

		#endregion

		#region Accessors

		public string FormName()
		{
			return Properties.String(Names.FormName);

		}
		public Form FormName(string formName)
		{
			Properties.String(Names.FormName, formName);
			return this;
		}

		#endregion

		#region Construction

		public Form() : base("Form") { }
		public Form(PropertyCollection properties) : base(properties) { }

		#endregion
	}
}
