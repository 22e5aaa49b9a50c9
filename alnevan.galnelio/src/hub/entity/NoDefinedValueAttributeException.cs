using System;

namespace alnevan.galnelio.hub.entity
{
	/// <summary>
	/// Raised when an attribute that must hold a value is missing or empty.
	/// </summary>
	public class NoDefinedValueAttributeException : Exception
	{
		public NoDefinedValueAttributeException( string attributeName )
			: base( attributeName + " has no defined value." )
		{
		}
	}
}
