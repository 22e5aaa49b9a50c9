/*
 * Describes a hub query whose settings live in a PropertyCollection under fixed key names, so the
 * object can be rebuilt from properties or written out as them (ToString renders them as XML).
 * Scalar values are read and written straight through Properties, with defaults applied on read.
 * Explicits, sorts and the condition are held in collection wrappers cached in fields. Those
 * wrappers are rebuilt from nested property nodes in onPropertiesSet, or created lazily under new
 * nodes the first time something is added. Fluent setters return this so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.query
{
	public class Query : Propertied, IBuild
	{
		private static class Names
		{
			public const string Name = "Name";
			public const string Scope = "Scope";
			public const string PartitionMode = "PartitionMode";
			public const string Query = "Query";
			public const string EntityDef = "EntityDef";
			public const string PartitionId = "PartitionId";
			public const string Skip = "Skip";
			public const string Take = "Take";
			public const string TakeAll = "TakeAll";
			public const string EntityRange = "EntityRange";
			public const string PartitionRange = "PartitionRange";
			public const string FullTextSearch = "FullTextSearch";
			public const string Type = "Type";
			public const string ImplicitsDisabled = "ImplicitsDisabled";
			public const string Condition = "Condition";
			public const string Explicits = "Explicits";
			public const string Sorts = "Sorts";
		}

		/// <summary>
		/// Each field stays null until a matching nested node exists or an item is added. Readers
		/// handle null by returning an empty set or null.
		/// </summary>
		private ExplicitCollection _explicits;
		private SortCollection _sorts;
		private ConditionCollection _conditions;

		public Query() : base(Names.Query) { }
		public Query(Query query) : this(new PropertyCollection(query.Properties)) { }
		public Query(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Runs when the property set is assigned. It re-wraps any existing Explicits, Sorts and
		/// Condition child nodes so the cached collections reflect the loaded data, and absent
		/// nodes leave the fields unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var explicitsProperties = Properties.Properties(Names.Explicits);
			if (explicitsProperties != null) { _explicits = new ExplicitCollection(explicitsProperties); }
			var sortsProperties = Properties.Properties(Names.Sorts);
			if (sortsProperties != null) { _sorts = new SortCollection(sortsProperties); }
			var conditionProperties = Properties.Properties(Names.Condition);
			if (conditionProperties != null) { _conditions = new ConditionCollection(conditionProperties); }
		}

		/// <summary>
		/// The range is stored as a comma-joined string. Returns null when unset or empty;
		/// otherwise each piece goes through long.Parse, so "5,9" gives [5, 9] and a non-numeric
		/// piece throws FormatException.
		/// </summary>
		public long[] EntityRange()
		{
			var entityRange = Properties.String(Names.EntityRange);
			if(string.IsNullOrEmpty(entityRange)) { return null; }

			return entityRange
				.Split(new[] {','})
				.Select(long.Parse)
				.ToArray();
		}

		/// <summary>
		/// A null or empty array clears the key by writing null; otherwise [5, 9] is stored as
		/// "5,9".
		/// </summary>
		public Query EntityRange(params long[] entityRange)
		{
			if(entityRange == null || entityRange.Length == 0)
			{
				Properties.String(Names.EntityRange, null);
			}
			else {
				Properties.String(Names.EntityRange, string.Join(",", entityRange));
			}

			return this;
		}

		/// <summary>
		/// Uses the same encoding as EntityRange: comma-joined longs, and null when unset.
		/// </summary>
		public long[] PartitionRange()
		{
			var partitionRange = Properties.String(Names.PartitionRange);
			if(string.IsNullOrEmpty(partitionRange)) { return null; }

			return partitionRange
				.Split(new[] {','})
				.Select(long.Parse)
				.ToArray();
		}

		public Query PartitionRange(params long[] partitionRange)
		{
			if(partitionRange == null || partitionRange.Length == 0)
			{
				Properties.String(Names.PartitionRange, null);
			}
			else {
				Properties.String(Names.PartitionRange, string.Join(",", partitionRange));
			}

			return this;
		}

		public string EntityDef() { return Properties.String(Names.EntityDef); }
		public Query EntityDef(string entityDef) { Properties.String(Names.EntityDef, entityDef); return this; }

		/// <summary>
		/// Returns null when no partition id is stored.
		/// </summary>
		public long? PartitionId() { return Properties.LongOrDefault(Names.PartitionId); }
		public Query PartitionId(long? partitionId) { Properties.Long(Names.PartitionId, partitionId); return this; }

		/// <summary>
		/// Defaults on read are Skip 0, Take 100, TakeAll false, Scope Partition and Type Default.
		/// </summary>
		public int Skip() { return Properties.IntOrDefault(Names.Skip, 0).Value; }
		public Query Skip(int skip) { Properties.Int(Names.Skip, skip); return this; }

		public string Name() { return Properties.String(Names.Name); }
		public Query Name(string name) { Properties.String(Names.Name, name); return this; }

		public QueryScope Scope() { return Properties.EnumOrDefault<QueryScope>(Names.Scope, QueryScope.Partition); }
		public Query Scope(QueryScope scope) { Properties.Enum(Names.Scope, scope); return this; }

		public int Take() { return Properties.IntOrDefault(Names.Take, 100).Value; }
		public Query Take(int take) { Properties.Int(Names.Take, take); return this; }

		public bool TakeAll() { return Properties.BoolOrDefault(Names.TakeAll, false).Value; }
		public Query TakeAll(bool takeAll) { Properties.Bool(Names.TakeAll, takeAll); return this; }

		public string FullTextSearch() { return Properties.String(Names.FullTextSearch); }
		public Query FullTextSearch(string fullTextSearch) { Properties.String(Names.FullTextSearch, fullTextSearch); return this; }

		public QueryType Type() { return Properties.EnumOrDefault<QueryType>(Names.Type, QueryType.Default); }
		public Query Type(QueryType type) { Properties.Enum(Names.Type, type); return this; }

		/// <summary>
		/// Unlike the other flags this one keeps null, so unset can be told apart from false.
		/// </summary>
		public bool? ImplicitsDisabled() { return Properties.BoolOrDefault(Names.ImplicitsDisabled); }
		public Query ImplicitsDisabled(bool? implicitsDisabled) { Properties.Bool(Names.ImplicitsDisabled, implicitsDisabled); return this; }

		/// <summary>
		/// When no collection has been created, these return a shared empty ordered set instead of
		/// null, so callers can enumerate without checks.
		/// </summary>
		public IOrdered<Explicit> Explicits() { return _explicits ?? OrderedHelper<Explicit>.Empty; }
		public IOrdered<Sort> Sorts() { return _sorts ?? OrderedHelper<Sort>.Empty; }

		public Query DataExplicits(params string[] paths) { return DataExplicits((IEnumerable<string>) paths); }
		public Query DataExplicits(IEnumerable<string> paths)
		{
			foreach (var path in paths)
			{
				var explicitReturn = new DataExplicit(path);
				addExplicit(explicitReturn);
			}

			return this;
		}

		public Query FunctionExplicit(string name, string path)
		{
			var explicitFunction = new FunctionExplicit(name, path);
			addExplicit(explicitFunction);
			return this;
		}

		public Query Explicit(Explicit @explicit) { addExplicit(@explicit); return this; }

		public DataConditionBuilder<Query> Data(string path) { return new DataConditionBuilder<Query>(this, setCondition, path); }

		/// <summary>
		/// Runs the callback against a fresh list and wraps everything it adds in one
		/// AnyOfCondition, which replaces the current condition. A callback that adds nothing still
		/// sets an AnyOf with no members.
		/// </summary>
		public Query AnyOfConditions(Action<ConditionBuilder> build)
		{
			var conditions = new List<Condition>();
			var builder = new ConditionBuilder(conditions);
			build(builder);
			setCondition(new AnyOfCondition(conditions));
			return this;
		}

		/// <summary>
		/// Works like AnyOfConditions but joins the built conditions with AllOfCondition.
		/// </summary>
		public Query AllOfConditions(Action<ConditionBuilder> build)
		{
			var conditions = new List<Condition>();
			var builder = new ConditionBuilder(conditions);
			build(builder);
			setCondition(new AllOfCondition(conditions));
			return this;
		}

		/// <summary>
		/// The query holds at most one top-level condition; returns null when none was set.
		/// </summary>
		public Condition Condition()
		{
			return _conditions?.FirstOrDefault();
		}

		public Query Condition(Condition condition)
		{
			setCondition(condition);
			return this;
		}

		/// <summary>
		/// Only the first condition the callback builds is kept and any further ones are discarded.
		/// Building none clears the condition.
		/// </summary>
		public Query Conditions(Action<ConditionBuilder> build)
		{
			var conditions = new List<Condition>();
			var builder = new ConditionBuilder(conditions);
			build(builder);
			setCondition(conditions.FirstOrDefault());
			return this;
		}

		public Query Sort(Sort sort) { addSort(sort); return this; }
		/// <summary>
		/// Sorts accumulate in call order; ClearSorts empties them.
		/// </summary>
		public SortBuilder<Query> Sort(string path) { return new SortBuilder<Query>(this, addSort, path); }

		public Query ClearSorts()
		{
			if(_sorts != null)
			{
				_sorts.Clear();
			}

			return this;
		}

		/// <summary>
		/// Creates the Condition node on first use and otherwise empties it, then adds the new
		/// condition. A null argument therefore leaves an empty node rather than removing it.
		/// </summary>
		private void setCondition(Condition condition)
		{
			if(_conditions == null)
			{
				_conditions = new ConditionCollection(Properties.New(Names.Condition));
			}
			else {
				_conditions.Clear();
			}

			if(condition != null) { _conditions.Add(condition); }
		}

		private void addExplicit(Explicit @explicit)
		{
			createExplicits();
			_explicits.Add(@explicit);
		}

		/// <summary>
		/// Creates the wrapper lazily under a new Explicits node of the property set, so later adds
		/// are kept in Properties.
		/// </summary>
		private void createExplicits()
		{
			if(_explicits == null) { _explicits = new ExplicitCollection(Properties.New(Names.Explicits)); }
		}

		private void addSort(Sort sort)
		{
			createSorts();
			_sorts.Add(sort);
		}

		private void createSorts()
		{
			if(_sorts == null) { _sorts = new SortCollection(Properties.New(Names.Sorts)); }
		}

		public override string ToString()
		{
			return Properties.CreateXml().ToString();
		}

		/// <summary>
		/// Forces both collections to exist so their nodes are present in Properties even when no
		/// explicit or sort was added.
		/// </summary>
		void IBuild.Prepare()
		{
			createExplicits();
			createSorts();
		}
	}
}
