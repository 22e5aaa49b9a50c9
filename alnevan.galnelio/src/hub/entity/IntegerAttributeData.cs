/*
 * Holds an optional 64-bit integer attribute value, where null means empty, and fills in the base
 * attribute operations: cloning under a new state, checking a value against the initial one, and
 * producing text.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	public class IntegerAttributeData : AttributeData
	{
		public override AttributeType Type { get { return AttributeType.Integer; } }

		public override bool IsEmpty { get { return !Value.HasValue; } }

		public long? Value { get; protected set; }

		public IntegerAttributeData( AttributeState changeState, long? value )
			: base( changeState )
		{
			Value = value;
		}

		public IntegerAttributeData( AttributeState changeState, long? value, IntegerAttributeData previous )
			: base( changeState, previous )
		{
			Value = value;
		}

		public override AttributeData Clone( AttributeState attributeState )
		{
			// The clone carries only the value and the given state; no previous data is passed on.
			return new IntegerAttributeData( attributeState, Value );
		}

		/// <summary>
		/// An empty initial value matches only null. Otherwise T must be exactly long? to compare.
		/// </summary>
		protected override bool isInitialValue<T>( T value )
		{
			if (!((IntegerAttributeData)Initial).Value.HasValue)
				return value == null;
			// Example: with initial 5, isInitialValue<long?>(5) is true, but
			// isInitialValue<int>(5) is false because T is int, not long?.
			if (typeof(T) == typeof(long?))
				return ((IntegerAttributeData)Initial).Value.Equals( value );
			return false;
		}

		public override string ToString( bool verbose, int indentLevel, HashSet< EntityData > traversed )
		{
			// The verbose form prints (null) for a missing value.
			return Value.HasValue ? Value.Value.ToString() : "(null)";
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
