/*
 * Base classes for named expressions backed by a property collection. The non-generic base reads
 * the Name property. The generic base adds a fluent setter that writes the same Name key and
 * returns the instance typed as the concrete subclass.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.expression
{

	public abstract class Expression : Propertied
	{
		#region Constructors

	 	protected Expression( string name )
			: base( name )
		{
		}

		protected Expression( PropertyCollection properties )
			: base( properties )
		{
		}
		#endregion Constructors
		#region Methods

		public string Name()
		{
			return this.Properties.String( Names.Name );
		}
		#endregion Methods

		protected static class Names
		{
			public const string Name = "Name";
		}
	}

	public abstract class Expression<T> : Expression where T : Expression
	{
		private static class Names
		{
			public const string Name = "Name";
		}

		protected Expression( string name )
			: base( name )
		{
		}

		protected Expression( PropertyCollection properties )
			: base( properties )
		{
		}

		public T Name( string name )
		{
			this.Properties.String( Names.Name, name );
			// The as cast yields null if this instance is not a T, so chaining only works when T
			// is the deriving class itself.
			return this as T;
		}
	}
}
