/*
 * Attribute holding a nullable DateTime, which is empty when null. Clone copies the value under a
 * new state without an Initial.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	public class DateTimeAttributeData : AttributeData
	{
		public override AttributeType Type => AttributeType.DateTime;

		public override bool IsEmpty => !Value.HasValue;

		public DateTime? Value { get; protected set; }

		public DateTimeAttributeData( AttributeState changeState, DateTime? value )
			: base( changeState )
		{
			Value = value;
		}

		public DateTimeAttributeData( AttributeState changeState, DateTime? value, DateTimeAttributeData previous )
			: base( changeState, previous )
		{
			Value = value;
		}

		public override AttributeData Clone( AttributeState attributeState )
		{
			return new DateTimeAttributeData( attributeState, Value );
		}

		protected override bool isInitialValue<T>( T value )
		{
			// A null first value matches only a null argument. Otherwise T must be exactly
			// DateTime?, so a non-nullable DateTime equal to the first value returns false.
			if (!((DateTimeAttributeData)Initial).Value.HasValue)
				return value == null;
			if (typeof(T) == typeof(DateTime?))
				return ((DateTimeAttributeData)Initial).Value.Equals( value );
			return false;
		}

		public override string ToString( bool verbose, int indentLevel, HashSet< EntityData > traversed )
		{
			// Ignores all arguments. It prints the date in the current culture's default format,
			// or (null) when there is no value.
			return Value.HasValue ? Value.Value.ToString() : "(null)";
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
