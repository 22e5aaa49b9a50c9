/*
 * Maps an OutflowDef to and from XML for the shared LoaderBase. Name and Description are stored as
 * plain values, and the operations sit in a nested Operations element that an OperationLoader
 * reads and writes.
 */
using System.Xml.Linq;

using alnevan.galnelio.outflow.operation;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.outflow.loader
{
    public class OutflowDefLoader : LoaderBase<OutflowDef>
    {
        public static class Xml
        {
            /// <summary>
            /// OutflowDef and OutflowDefs go to the base constructor as the element names for one
            /// definition and for a list of them.
            /// </summary>
            public const string OutflowDef = "OutflowDef";
            public const string OutflowDefs = "OutflowDefs";
            public const string Operations = "Operations";

            public const string Name = "Name";
            public const string Description = "Description";
        }

        /// <summary>
        /// Every OutflowDefLoader instance shares this one static OperationLoader.
        /// </summary>
        private static OperationLoader _operationLoader = new OperationLoader();

        public OutflowDefLoader()
            : base(Xml.OutflowDef, Xml.OutflowDefs)
        {
        }

        protected override void createFromXml(XElement outflowDefXml, OutflowDef outflowDef)
        {
            outflowDef.Name = outflowDefXml.GetString(Xml.Name);
            outflowDef.Description = outflowDefXml.GetString(Xml.Description);

            XElement operationsXml = outflowDefXml.Element(Xml.Operations);

            // With no Operations element, outflowDef.Operations is left as it was. AddRange
            // appends to the existing list, so operations already in it are kept, and the list
            // must not be null at this point.
            if (operationsXml != null)
            {
                outflowDef.Operations.AddRange(_operationLoader.CreateListFromXml(operationsXml));
            }
        }

        protected override void createXml(OutflowDef outflowDef, XElement outflowDefXml)
        {
            outflowDefXml.SetValue(Xml.Name, outflowDef.Name);
            outflowDefXml.SetValue(Xml.Description, outflowDef.Description);

            // A null list and an empty list both write no Operations element, so on reading back
            // either one leaves the definition's list unchanged.
            if (outflowDef.Operations != null && outflowDef.Operations.Count > 0)
            {
                outflowDefXml.Add(_operationLoader.CreateListXml(outflowDef.Operations, Xml.Operations));
            }
        }
    }
}
