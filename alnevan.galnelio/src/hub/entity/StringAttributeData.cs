/*
 * Holds an optional string attribute value, where only null counts as empty, and fills in the base
 * attribute operations: cloning under a new state, checking a value against the initial one, and
 * producing text.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
	public class StringAttributeData : AttributeData
	{
		public override AttributeType Type { get { return AttributeType.String; } }

		public override bool IsEmpty { get { return Value == null; } }

		public string Value { get; protected set; }

		public StringAttributeData( AttributeState changeState, string value )
			: base( changeState )
		{
			Value = value;
		}

		public StringAttributeData( AttributeState changeState, string value, StringAttributeData previous )
			: base( changeState, previous )
		{
			Value = value;
		}

		public override AttributeData Clone( AttributeState attributeState )
		{
			// The clone carries only the value and the given state; no previous data is passed on.
			return new StringAttributeData( attributeState, Value );
		}

		/// <summary>
		/// An empty initial value matches only null. Otherwise T must be string to compare.
		/// </summary>
		protected override bool isInitialValue<T>( T value )
		{
			if (((StringAttributeData)Initial).Value == null)
				return value == null;
			// A string passed with T declared as object returns false here, even when its text
			// matches.
			if (typeof(T) == typeof(string))
				return ((StringAttributeData)Initial).Value.Equals( value );
			return false;
		}

		public override string ToString( bool verbose, int indentLevel, HashSet< EntityData > traversed )
		{
			return Value ?? "(null)";
		}

		/// <summary>
		/// Returns null for a missing value, while the verbose form above prints (null).
		/// </summary>
		public override string ToString()
		{
			return Value;
		}
	}
}
