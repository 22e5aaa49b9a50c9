/*
 * Keeps a form item action's settings (form name, entity definition, preview flag) as named
 * entries in the inherited property collection. Each setter writes one entry and returns the same
 * instance, so calls can be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class FormItemAction : ItemAction
	{
		#region Names

		private static class Names
		{
			public const string Form		= "Form";

			public const string FormName	= "FormName";
			public const string EntityDef = "EntityDef";
			public const string PreviewOnly = "PreviewOnly";
		}

		#endregion

		#region Accessors
		public string FormName ()
		{
			return Properties.String(Names.FormName);

		}
		public FormItemAction FormName (string formName)
		{
			Properties.String(Names.FormName, formName);
			return this;
		}

		public bool PreviewOnly()
		{
			// An absent PreviewOnly entry reads as false, so an action that never had the flag set
			// is not preview-only.
			return Properties.BoolOrDefault(Names.PreviewOnly, false).Value;
		}


		public FormItemAction PreviewOnly(bool previewOnly)
		{
			Properties.Bool(Names.PreviewOnly, previewOnly);
			return this;
		}
		public string EntityDef ()
		{
			return Properties.String(Names.EntityDef);
		}
		public FormItemAction EntityDef(string entityDef)
		{
			Properties.String(Names.EntityDef, entityDef);
			return this;
		}
		#endregion

		#region Construction

		/// <summary>
		/// The parameterless constructor starts a new collection named Form. The other constructor
		/// wraps an existing collection, for example one already loaded.
		/// </summary>
		public FormItemAction() : base(Names.Form) { }
		public FormItemAction(PropertyCollection properties) : base(properties) { }
		#endregion
	}
}
