/*
 * Abstract base for one typed attribute value. Subclasses supply the type, emptiness, cloning and
 * value comparison, while this class keeps the change state and a link to an earlier value. When
 * an attribute is built from a previous one, the link skips to that previous value's own Initial,
 * so chains do not grow. IsInitialValue and PersistenceType both depend on whether that link is
 * set.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	public abstract class AttributeData
	{
		public abstract AttributeType Type { get; }
			
		public abstract bool IsEmpty { get; }

		public abstract AttributeData Clone( AttributeState state );

		public AttributeData Initial { get; protected set; }

		public AttributeState ChangeState { get; protected set; }

		internal virtual bool IsModified => ChangeState == AttributeState.Modified;

		/// <summary>
		/// The base ignores the checked set and only reports its own change state.
		/// </summary>
		internal virtual bool isModified( HashSet< EntityData > checkedEntities ) 
		{
			return ChangeState == AttributeState.Modified;
		}

		internal virtual void detach() 
		{}

		public bool IsInitialValue<T>( T value )
		{
			if (Initial == null)
				return false;
			return isInitialValue( value );
		}

		public PersistenceType PersistenceType() 
		{
			// No earlier value gives Add; any earlier value gives Remove.
			if (Initial == null)
			    return alnevan.galnelio.hub.entity.PersistenceType.Add;
			return alnevan.galnelio.hub.entity.PersistenceType.Remove;
		}

		protected abstract bool isInitialValue<T>( T value );

		public AttributeData( AttributeState changeState )
		{
			ChangeState = changeState;
		}

		public AttributeData( AttributeState changeState, AttributeData initial )
			: this( changeState )
		{
			// Example: A has no Initial, B built from A gets A, and C built from B also gets A
			// rather than B.
			if (initial == null || initial.Initial == null)
			{
				Initial = initial;
			}
			else
			{
				Initial = initial.Initial;
			}
		}

		public abstract string ToString( bool verbose, int indentLevel, HashSet< EntityData > traversed );
	}
}
