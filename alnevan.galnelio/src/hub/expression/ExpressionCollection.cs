/*
 * Collection of expressions stored in properties. Its factory picks the concrete type from each
 * nested property set's name, and DateDiff is the only name mapped to a type.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.expression
{
    public class ExpressionCollection : PropertiedCollection< Expression >
    {
        private static class Names
        {
            public const string DateDiff = "DateDiff";
        }

        public ExpressionCollection( String name ) : base( name, createExpression )
        {}

        public ExpressionCollection( PropertyCollection properties ) : base( properties, createExpression )
        {}

        private static Expression createExpression( PropertyCollection properties )
        {
            switch (properties.PropertyName)
            {
                case Names.DateDiff: return new DateDiffExpression( properties );

                // Any other name produces null rather than throwing.
                default: return null;
            }
        }
    }
}
