/*
 * Holds an optional Guid attribute value, where null means empty, and fills in the base attribute
 * operations: cloning under a new state, checking a value against the initial one, and producing
 * text.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	public class GuidAttributeData : AttributeData
	{
		public override AttributeType Type { get { return AttributeType.Guid; } }

		public override bool IsEmpty { get { return !Value.HasValue; } }

		public Guid? Value { get; protected set; }

		public GuidAttributeData( AttributeState changeState, Guid? value )
			: base( changeState )
		{
			Value = value;
		}

		public GuidAttributeData( AttributeState changeState, Guid? value, GuidAttributeData previous )
			: base( changeState, previous )
		{
			Value = value;
		}

		/// <summary>
		/// The clone carries only the value and the given state; no previous data is passed on.
		/// </summary>
		public override AttributeData Clone( AttributeState attributeState )
		{
			return new GuidAttributeData( attributeState, Value );
		}

		/// <summary>
		/// An empty initial value matches only null. Otherwise T must be exactly Guid? to compare.
		/// </summary>
		protected override bool isInitialValue<T>( T value )
		{
			if (!((GuidAttributeData)Initial).Value.HasValue)
				return value == null;
			// T is compared by exact type, so a plain Guid argument (T = Guid) returns false even
			// when it equals the initial value.
			if (typeof(T) == typeof(Guid?))
				return ((GuidAttributeData)Initial).Value.Equals( value );
			return false;
		}

		public override string ToString( bool verbose, int indentLevel, HashSet< EntityData > traversed )
		{
			// The verbose form prints (null) for a missing value; the plain ToString below uses
			// the nullable's own text instead.
			return Value.HasValue ? Value.Value.ToString() : "(null)";
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
