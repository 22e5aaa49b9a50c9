/*
 * Visual definition of a view that adds a Title setting to the inherited visual settings. It
 * reports its Type as ViewDef.
 */
using System;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class ViewDef : Visual<ViewDef>
	{
		#region Names

		private static class Names
		{
			public const string ViewDef = "ViewDef";
			public const string Title = "Title";
		}
		#endregion

		#region Accessors

		public override string Type
		{
			get { return Names.ViewDef; }
		}

		public string Title()
		{
			return Properties.String(Names.Title);
		}
		public ViewDef Title(string title)
		{
			Properties.String(Names.Title, title);
			return this;
		}
		#endregion

		#region Construction

		public ViewDef() : base(Names.ViewDef) { }
		public ViewDef(PropertyCollection properties)
			: base(properties)
		{ }

		#endregion

		#region Tokenizer

		/// <summary>
		/// The base visual settings are culturized first. Then the current title is passed through
		/// the tokenizer and the result is stored back as the title.
		/// </summary>
		protected override void culturize(Func<string, string> tokenizer)
		{
			base.culturize(tokenizer);

			Title(tokenizer(Title()));
		}

		#endregion
	}
}
