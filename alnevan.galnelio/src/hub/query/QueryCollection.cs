/*
 * Holds a named or property-backed list of Query objects, wrapping each child property node in a
 * Query through createQuery.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
	public class QueryCollection : PropertiedCollection<Query>
	{
		public QueryCollection(string collectionName) : base(collectionName, createQuery)
		{
		}

		public QueryCollection(PropertyCollection properties) : base(properties, createQuery)
		{
		}

		private static Query createQuery(PropertyCollection properties)
		{
			return new Query(properties);
		}
	}
}
