/*
 * Attribute holding a nullable decimal, which is empty when null. Clone keeps only the value under
 * the new state, so the clone has no Initial.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	public class DecimalAttributeData : AttributeData
	{
		public override AttributeType Type { get { return AttributeType.Decimal; } }

		public override bool IsEmpty { get { return !Value.HasValue; } }

		public decimal? Value { get; protected set; }

		public DecimalAttributeData( AttributeState changeState, decimal? value )
			: base( changeState )
		{
			Value = value;
		}

		public DecimalAttributeData( AttributeState changeState, decimal? value, DecimalAttributeData previous )
			: base( changeState, previous )
		{
			Value = value;
		}

		public override AttributeData Clone( AttributeState attributeState )
		{
			return new DecimalAttributeData( attributeState, Value );
		}

		protected override bool isInitialValue<T>( T value )
		{
			// If the first value was null, only a null argument counts as initial. Otherwise the
			// argument's static type must be decimal?, so a plain decimal 5 against an initial 5
			// gives false.
			if (!((DecimalAttributeData)Initial).Value.HasValue)
				return value == null;
			if (typeof(T) == typeof(decimal?))
				return ((DecimalAttributeData)Initial).Value.Equals( value );
			return false;
		}

		public override string ToString( bool verbose, int indentLevel, HashSet< EntityData > traversed )
		{
			// The extra arguments are unused. A missing value prints as (null) rather than the
			// empty string that the parameterless ToString gives.
			return Value.HasValue ? Value.Value.ToString() : "(null)";
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
