/*
 * Carries a query between client and hub as a property-backed event. Scalar fields such as hub
 * definition, counts, timestamp and auto-sort live directly in Properties. The Query, its
 * reference and its parameters are cached wrapper objects over nested nodes. onPropertiesSet
 * rebuilds those wrappers from loaded properties, and the setters update both the cached field and
 * the matching node so the two stay in step. GetEventLabel combines the hub definition with the
 * query's name for display.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.query
{
	public class QueryEvent : HubEvent<QueryEvent>
	{
		private static class Names
		{
			public const string Query = "Query";
			public const string QueryEvent = "QueryEvent";
			public const string Reference = "Reference";
			public const string EntityCount = "EntityCount";
			public const string Parameters = "Parameters";
			public const string Taken = "Taken";
			public const string Timestamp = "Timestamp";
			public const string HubDef = "HubDef";
			public const string AutoSortType = "AutoSortType";
			public const string DomainKey = "DomainKey";
		}

		private Query _query;
		private QueryReference _queryReference;
		private QueryParameters _queryParameters;
		public override string EventName { get { return "Query"; }}

		public QueryEvent() : base(Names.QueryEvent) { }

		public QueryEvent(HubPath hubPath) : base(Names.QueryEvent, hubPath) { }
		public QueryEvent(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Wraps only the nodes that exist; missing Query, Reference or Parameters nodes leave the
		/// fields null.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var QueryProperties = Properties.Properties(Names.Query);
			if(QueryProperties != null) { _query = new Query(QueryProperties); }
			var referenceProperties = Properties.Properties(Names.Reference);
			if(referenceProperties != null) { _queryReference = new QueryReference(referenceProperties); }
			var parametersProperties = Properties.Properties(Names.Parameters);
			if(parametersProperties != null) { _queryParameters = new QueryParameters(parametersProperties); }
		}

		public string HubDef() { return Properties.String(Names.HubDef); }
		public QueryEvent HubDef(string hubDef) { Properties.String(Names.HubDef, hubDef); return this; }

		/// <summary>
		/// Defaults on read are EntityCount 0, Taken 0, Timestamp 0 and AutoSort None.
		/// </summary>
		public int EntityCount() { return Properties.IntOrDefault(Names.EntityCount, 0).Value; }
		public QueryEvent EntityCount(int entityCount) { Properties.Int(Names.EntityCount, entityCount); return this; }

		public int Taken() { return Properties.IntOrDefault(Names.Taken, 0).Value; }
		public QueryEvent Taken(int taken) { Properties.Int(Names.Taken, taken); return this; }

		public string DomainKey() { return Properties.String(Names.DomainKey); }
		public QueryEvent DomainKey(string domainKey) { Properties.String(Names.DomainKey, domainKey); return this; }

		public Query Query() { return _query; }
		/// <summary>
		/// Passing null clears the cached query and writes null for the Query node, so Query() then
		/// returns null.
		/// </summary>
		public QueryEvent Query(Query query) { _query = query; Properties.Properties(Names.Query, query == null ? null : query.Properties); return this; }

		public QueryReference Reference() { return _queryReference; }
		public QueryEvent Reference(QueryReference reference) { _queryReference = reference; Properties.Properties(Names.Reference, reference == null ? null : reference.Properties); return this; }

		/// <summary>
		/// Returns null, not an empty sequence, until a parameter has been added or loaded.
		/// </summary>
		public IEnumerable<QueryParameter> Parameters() { return _queryParameters; }
		/// <summary>
		/// Creates the Parameters node on first use, then appends a new name/value entry on each
		/// call.
		/// </summary>
		public QueryEvent Parameter(string name, string value)
		{
			if(_queryParameters == null)
			{
				_queryParameters = new QueryParameters(Properties.New(Names.Parameters));
			}
			_queryParameters.Add(new QueryParameter().Name(name).Value(value));
			return this;
		}

		public long Timestamp() { return Properties.LongOrDefault(Names.Timestamp, 0).Value; }
		public QueryEvent Timestamp(long timestamp) { Properties.Long(Names.Timestamp, timestamp); return this; }

		public AutoSortType AutoSort() { return Properties.EnumOrDefault<AutoSortType>(Names.AutoSortType, AutoSortType.None); }
		public QueryEvent AutoSort(AutoSortType autoSort) { Properties.Enum(Names.AutoSortType, autoSort); return this; }

		/// <summary>
		/// Formats as "{HubDef}-{query name}", falling back to the query's EntityDef when it has no
		/// name. HubDef "Orders" with EntityDef "Order" and no name gives "Orders-Order". Missing
		/// parts become empty, for example "Orders-".
		/// </summary>
		public override string GetEventLabel()
		{
			var format = "{0}-{1}";
			var counterPartName = HubDef()?.ToString();
			var queryname = Query()?.Name() ?? Query()?.EntityDef();
			return string.Format(format, counterPartName, queryname);
		}
	}
}
