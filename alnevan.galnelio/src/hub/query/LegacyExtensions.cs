/*
 * Converts a data source description into a fluent Query. It copies the name and condition and
 * maps the partition scope. The entity definition comes from the first From entry only, and each
 * source sort becomes a Query sort whose field path is trimmed by translatePath.
 */
using System.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.sort;
using Sort = alnevan.galnelio.hub.query.sort.Sort;
using SortDirection = alnevan.galnelio.hub.query.sort.SortDirection;

namespace alnevan.galnelio.hub.query
{
	public static class LegacyExtensions
	{
		public static Query ToQuery(this DataSource dataSource)
		{
			if (dataSource == null) { return null; }

			var query = new Query()
				.Name(dataSource.Name)
				.Condition(dataSource.Where.ToCondition());

			// Scope values not listed here leave Scope unset, so Query.Scope() reports its
			// Partition default.
			switch (dataSource.PartitionScope)
			{
				case PartitionScope.Domain:
					query.Scope(QueryScope.Domain);
					break;
				case PartitionScope.DomainPartition:
					query.Scope(QueryScope.DomainPartition);
					break;
				case PartitionScope.SubPartition:
					query.Scope(QueryScope.Partition);
					break;
			}

			var from = dataSource.From.FirstOrDefault();
			if (from != null)
			{
				query.EntityDef(from.EntityDef);
			}

			foreach (var sort in dataSource.Sort)
			{
				query.Sort(new Sort(translatePath(sort.FieldName), sort.Direction == alnevan.galnelio.data.Sort.SortOrder.Ascending ? SortDirection.Ascending : SortDirection.Descending));
			}

			return query;
		}

		private static string translatePath(string dataSourcePath)
		{
			// Drops everything up to and including the first dot, so "Customer.Name" gives "Name"
			// and "a.b.c" gives "b.c". A name without a dot is returned unchanged.
			var index = dataSourcePath.IndexOf(".");
			if (index >= 0)
			{
				return dataSourcePath.Substring(index + 1);
			}

			return dataSourcePath;
		}
	}
}
