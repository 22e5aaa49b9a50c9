/*
 * Attribute holding a nullable boolean, which is empty when null. Clone copies only the value
 * under a new state and leaves Initial unset.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	public class BooleanAttributeData : AttributeData
	{
		public override AttributeType Type { get { return AttributeType.Boolean; } }

		public override bool IsEmpty { get { return !Value.HasValue; } }

		public bool? Value { get; protected set; }

		public BooleanAttributeData( AttributeState changeState, bool? value )
			: base( changeState )
		{
			Value = value;
		}

		public BooleanAttributeData( AttributeState changeState, bool? value, BooleanAttributeData previous )
			: base( changeState, previous )
		{
			Value = value;
		}
		public override AttributeData Clone( AttributeState attributeState )
		{
			return new BooleanAttributeData( attributeState, Value );
		}

		protected override bool isInitialValue<T>( T value )
		{
			// This runs only when Initial is set, since the base checks for that. If the first
			// value was null, only a null argument matches. Otherwise T must be exactly bool?, so
			// passing a plain bool true against an initial true still returns false.
			if (!((BooleanAttributeData)Initial).Value.HasValue)
				return value == null;
			if (typeof(T) == typeof(bool?))
				return ((BooleanAttributeData)Initial).Value.Equals( value );
			return false;
		}

		public override string ToString( bool verbose, int indentLevel, HashSet< EntityData > traversed )
		{
			// The verbose, indent and traversal arguments are ignored here. A missing value prints
			// as (null), while the parameterless ToString gives an empty string.
			return Value.HasValue ? Value.Value.ToString() : "(null)";
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
