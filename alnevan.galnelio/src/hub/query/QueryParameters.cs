/*
 * Keeps the ordered QueryParameter entries of a query event under a Parameters node, building one
 * QueryParameter per child property node through createQueryParameter.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
	public class QueryParameters : PropertiedCollection<QueryParameter>
	{
		private static class Names
		{
			public const string Parameters = "Parameters";
		}

		public QueryParameters() : base(Names.Parameters, createQueryParameter) { }
		public QueryParameters(PropertyCollection properties) : base(properties, createQueryParameter) { }

		private static QueryParameter createQueryParameter(PropertyCollection properties)
		{
			return new QueryParameter(properties);
		}
	}
}
