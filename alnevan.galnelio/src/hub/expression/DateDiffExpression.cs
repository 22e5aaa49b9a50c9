using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.expression
{
	/// <summary>
	/// Perform a calculation of the difference between two date times.
	/// The "Start" and "End" attributes are paths to date attributes to be calculated on. 
	/// DateDiff can be used to determine SLAs or track how long it takes for something to done.
	/// </summary>
    public class DateDiffExpression : Expression
    {
        /// <summary>
        /// Defines properties for this type.
        /// </summary>
        private class Names
        {
            /// <summary>
            /// DateDiff is the element name, which ExpressionCollection uses to choose this type.
            /// Start and End hold attribute paths, not dates.
            /// </summary>
            public const string Start = "Start";
            public const string End = "End";
            public const string DateDiff = "DateDiff";
        }

        /// <summary>
        /// Gets the Start property.
        /// </summary>
        /// <returns>Returns value of Start property.</returns>
        public string Start()
        {
            return Properties.String( Names.Start );
        }

        /// <summary>
        /// Sets the Start property.
        /// </summary>
        /// <param name="start">Value to which to set Start property.</param>
        /// <returns>This.</returns>
        public DateDiffExpression Start( string start )
        {
            Properties.String( Names.Start, start );
            return this;
        }

        /// <summary>
        /// Gets the End property.
        /// </summary>
        /// <returns>Returns value of End property.</returns>
        public string End()
        {
            return Properties.String( Names.End );
        }

        /// <summary>
        /// Sets the End property.
        /// </summary>
        /// <param name="end">Value to which to set End property.</param>
        /// <returns>This.</returns>
        public DateDiffExpression End( string end )
        {
            Properties.String( Names.End, end );
            return this;
        }

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        public DateDiffExpression()
            : base( Names.DateDiff )
        {
        }

        /// <summary>
        /// Constructs an instance from a collection of properties.
        /// </summary>
        /// <param name="properties">Properties with which to initialize.</param>
        public DateDiffExpression( alnevan.galnelio.property.PropertyCollection properties )
            : base( properties )
        {
        }
    }
}
