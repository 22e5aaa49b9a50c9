/*
 * Describes a currency by description, code, numeric code, symbol, precision and whether it is in
 * use, keeping each value as a named entry in its property collection. Every value has a getter
 * and a setter overload of the same name. Setters return the same instance so calls can be
 * chained, as in new CurrencyDefinition().Code(c).Precision(2). The parameterless constructor
 * starts a collection named CurrencyDefinition, while the other wraps an existing property
 * collection, such as the one CurrencyDefinitionCollection passes in.
 */
using System;
using alnevan.galnelio.utility;
using alnevan.galnelio.property;

namespace alnevan.galnelio.currency
{
    public class CurrencyDefinition : Propertied
    {
        private static class Names
        {
            public const string CurrencyDefinition = "CurrencyDefinition";
            public const string Description = "Description";
            public const string Code = "Code";
            public const string NumericCode = "NumericCode";
            public const string Symbol = "Symbol";
            public const string Precision = "Precision";
            public const string InUse = "InUse";
        }
        public string Description()
        {
            return Properties.String(Names.Description);
        }

        public CurrencyDefinition Description(string description)
        {
            Properties.String(Names.Description, description);
            return this;
        }
        public string Code()
        {
            return Properties.String(Names.Code);
        }

        public CurrencyDefinition Code(string code)
        {
            Properties.String(Names.Code, code);
            return this;
        }
        public int NumericCode()
        {
            return Properties.Int(Names.NumericCode);
        }

        public CurrencyDefinition NumericCode(int numericCode)
        {
            Properties.Int(Names.NumericCode, numericCode);
            return this;
        }
        public string Symbol()
        {
            return Properties.String(Names.Symbol);
        }

        public CurrencyDefinition Symbol(string symbol)
        {
            Properties.String(Names.Symbol, symbol);
            return this;
        }
        /// <summary>
        /// Precision is stored as a plain int, and nothing here limits its range.
        /// </summary>
        public int Precision()
        {
            return Properties.Int(Names.Precision);
        }

        public CurrencyDefinition Precision(int precision)
        {
            Properties.Int(Names.Precision, precision);
            return this;
        }
        public bool InUse()
        {
            return Properties.Bool(Names.InUse);
        }

        public CurrencyDefinition InUse(bool inUse)
        {
            Properties.Bool(Names.InUse, inUse);
            return this;
        }

        public CurrencyDefinition() : base(Names.CurrencyDefinition)
        {

        }

        public CurrencyDefinition(PropertyCollection properties) : base(properties)
        {

        }
        /// <summary>
        /// Returns the description, so formatting a definition as a string shows that text rather
        /// than the type name.
        /// </summary>
        public override string ToString()
        {
            return Description();
        }
    }
}
