/*
 * Represents one named string value attached to a query event, storing both name and value in its
 * own PropertyCollection under a Parameter node. The fluent setters return this for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
	public class QueryParameter : Propertied
	{
		private static class Names
		{
			public const string Parameter = "Parameter";
			public const string Name = "Name";
			public const string Value = "Value";
		}

		public string Name() { return Properties.String(Names.Name); }
		public QueryParameter Name(string name) { Properties.String(Names.Name, name); return this; }

		public string Value() { return Properties.String(Names.Value); }
		public QueryParameter Value(string value) { Properties.String(Names.Value, value); return this; }

		public QueryParameter() : base(Names.Parameter) { }
		public QueryParameter(PropertyCollection properties) : base(properties) { }
	}
}
