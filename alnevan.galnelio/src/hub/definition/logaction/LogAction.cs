/*
 * Base types for log actions. The non-generic class reads the shared settings and exposes a single
 * enabled-when condition held in a sub-collection. The generic subclass adds fluent setters that
 * return the concrete type T. onPropertiesSet rebuilds the condition collection from loaded
 * properties, and the EnabledWhen setter keeps that collection to at most one entry.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System.Linq;

namespace alnevan.galnelio.hub.definition.logaction
{
	public abstract class LogAction : Propertied
	{
		#region Names

		/// <summary>
		/// These names are protected, so the generic subclass writes the same keys that this class
		/// reads.
		/// </summary>
		protected static class Names
		{
			public const string Actors		= "Actors";
			public const string EnabledWhen	= "EnabledWhen";
			public const string Label		= "Label";
			public const string MultiSelect	= "MultiSelect";
			public const string Name		= "Name";
		}
		#endregion

		#region Globals

		protected ConditionCollection _enabledWhen;

		#endregion

		#region Accessors

		public string Actors()
		{
			return Properties.String(Names.Actors);
		}

		/// <summary>
		/// Only the first condition is exposed. The result is null when no collection exists or
		/// when it is empty.
		/// </summary>
		public Condition EnabledWhen()
		{
			if (_enabledWhen == null) return null;
			return _enabledWhen.FirstOrDefault();
		}

		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public bool MultiSelect()
		{
			// A missing MultiSelect entry reads as false.
			return Properties.BoolOrDefault(Names.MultiSelect, false).Value;
		}

		public string Name()
		{
			return Properties.String(Names.Name);
		}

		#endregion

		#region Construction

		public LogAction(string name) : base(name) { }
		public LogAction(PropertyCollection properties) : base(properties) { }

		#endregion

		#region Overrides

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var sortedEnabledWhens = Properties.Properties(Names.EnabledWhen);
			if (sortedEnabledWhens != null)
				_enabledWhen = new ConditionCollection(sortedEnabledWhens);
		}

		#endregion
	}

	public abstract class LogAction<T> : LogAction where T : LogAction
	{
		#region Edit

		public T Actors(string actors)
		{
			Properties.String(Names.Actors, actors);
			// The "this as T" cast yields null if the instance is not actually a T.
			return this as T;
		}

		/// <summary>
		/// Any previous condition is cleared first, so the collection holds at most one. Passing
		/// null leaves an empty collection if one existed, and EnabledWhen() then returns null. The
		/// sub-collection is created only when a non-null condition arrives.
		/// </summary>
		public T EnabledWhen(Condition enabledWhen)
		{
			if (_enabledWhen != null)
				_enabledWhen.Clear();

			if(enabledWhen != null)
			{
				if (_enabledWhen == null)
					_enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));

				_enabledWhen.Add(enabledWhen);
			}

			return this as T;
		}

		public T Label(string label)
		{
			Properties.String(Names.Label, label);
			return this as T;
		}

		public T MultiSelect(bool multiSelect)
		{
			Properties.Bool(Names.MultiSelect, multiSelect);
			return this as T;
		}

		public T Name(string name)
		{
			Properties.String(Names.Name, name);
			return this as T;
		}

		#endregion

		#region Construction

		public LogAction(string logActionName) : base(logActionName) { }
		public LogAction(PropertyCollection properties) : base(properties) { }

		#endregion

	}
}
