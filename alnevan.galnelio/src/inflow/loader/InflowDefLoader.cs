/*
 * Maps an InflowDef to and from an XML element. Name, description and transaction scope are stored
 * as scalar values, followed by an optional SourceDefs list and an optional Operations list, each
 * handed to a nested loader. Reading fills an InflowDef instance it is given, and writing fills an
 * element it is given. The two lists are emitted only when they hold items. Source definitions go
 * through one SourceDefLoader kept in a static field, while operations get a fresh OperationLoader
 * on every call.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.inflow.operation.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.inflow.loader
{
    public class InflowDefLoader: LoaderBase<InflowDef>
    {
        /// <summary>
        /// Created once in the static constructor and shared by every InflowDefLoader instance, for
        /// both reading and writing.
        /// </summary>
        private static SourceDefLoader _setDefLoader;

        static InflowDefLoader()
        {
            _setDefLoader = new SourceDefLoader();
        }

        /// <summary>
        /// No session is passed to the base, unlike the Inflow and InflowResult loaders. The two
        /// strings are the singular and plural element names and equal Xml.InflowDef and
        /// Xml.InflowDefs.
        /// </summary>
        public InflowDefLoader() : base("InflowDef", "InflowDefs") { }

        #region Overrides of LoaderBase<InflowDef>

        protected override void createFromXml(XElement inflowDefXml, InflowDef inflowDef)
        {
            inflowDef.Name = inflowDefXml.GetString(Xml.Name);

            inflowDef.Description = inflowDefXml.GetString(Xml.Description);

            // When no TransactionScope value is given, InflowTransactionScope.Default is used.
            inflowDef.TransactionScope = inflowDefXml.GetEnum(Xml.TransactionScope, InflowTransactionScope.Default);

            var setDefsXml = inflowDefXml.Element(Xml.SourceDefs);
            // An absent SourceDefs element leaves the list as it is. When the element is present,
            // its loaded items are appended after whatever SourceDefs already holds, so the
            // collection must be non-null here.
            if (setDefsXml != null)
                inflowDef.SourceDefs.AddRange(_setDefLoader.CreateListFromXml(setDefsXml));

            var operationsXml = inflowDefXml.Element(Xml.Operations);
            // Operations are appended the same way, so a reused InflowDef keeps any operations it
            // already had.
            if (operationsXml != null)
            {
                var operationLoader = new OperationLoader();
                inflowDef.Operations.AddRange(operationLoader.CreateListFromXml(operationsXml));
            }
        }

        protected override void createXml(InflowDef inflowDef, XElement inflowDefXml)
        {
            inflowDefXml.SetValue(Xml.Name, inflowDef.Name);

            inflowDefXml.SetValue(Xml.Description, inflowDef.Description);

            inflowDefXml.SetValue(Xml.TransactionScope, inflowDef.TransactionScope);

            // A null or empty list writes no SourceDefs element, and reading such XML back adds no
            // source definitions.
            if (inflowDef.SourceDefs != null && inflowDef.SourceDefs.Any())
            {
                var setDefsXml = _setDefLoader.CreateListXml(inflowDef.SourceDefs, Xml.SourceDefs);
                inflowDefXml.Add(setDefsXml);
            }

            // The Operations element is written only when there is at least one operation,
            // mirroring the optional read above.
            if (inflowDef.Operations != null && inflowDef.Operations.Any())
            {
                var operationLoader = new OperationLoader();
                var operationXml = operationLoader.CreateListXml(inflowDef.Operations, Xml.Operations);
                inflowDefXml.Add(operationXml);
            }
        }
        #endregion
        /// <summary>
        /// Element names for this loader's XML. Changing one changes the format both read and
        /// written.
        /// </summary>
        public static class Xml
        {
            public const string Name = "Name";
            public const string Description = "Description";
            public const string InflowDef = "InflowDef";
            public const string InflowDefs = "InflowDefs";
            public const string SourceDefs = "SourceDefs";
            public const string Operation = "Operation";
            public const string Operations = "Operations";
            public const string TransactionScope = "TransactionScope";
        }
    }
}
