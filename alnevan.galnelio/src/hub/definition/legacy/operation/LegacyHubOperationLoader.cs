/*
 * Reads and writes legacy hub operations as XML on top of LoaderBase, using Operation as the
 * singular element name and Operations as the list name. Inside a list only TaskOperation,
 * ActivityBridge and SaveOperation children are kept. createNew picks the subclass from the
 * element name, and createFromXml fills the shared Name and then hands the element to the loader
 * for that subclass. In the other direction, getSingularXmlName picks the element name from the
 * object's type, and createXml writes Name and then delegates in the same way.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.hub.definition.legacy.operation
{
    /// <RetiredReason>This will be for the creation of Hub Operations.
    /// </RetiredReason>
    public class LegacyHubOperationLoader : LoaderBase<LegacyHubOperation>
    {
        /// <summary>
        /// Element and value names. The three operation element names appear in getListElements,
        /// createNew and getSingularXmlName, and must agree across all three for a list to read
        /// back the types it was written with.
        /// </summary>
        public static class Xml
        {
            public const string Name = "Name";
            public const string TaskOperation = "TaskOperation";
            public const string SaveOperation = "SaveOperation";
            public const string Operation = "Operation";
            public const string Operations = "Operations";
            public const string ActivityBridge = "ActivityBridge";
        }
        /// <summary>
        /// Passes the singular and list element names to LoaderBase.
        /// </summary>
        public LegacyHubOperationLoader()
            : base(Xml.Operation, Xml.Operations)
        {}

        protected override void createFromXml(XElement operationXml, LegacyHubOperation operation)
        {
            operation.Name = operationXml.GetString(Xml.Name);
            // The type tests run in order; a plain LegacyHubOperation matches none of them and
            // ends up with only Name set.
            if (operation is LegacyTaskOperation)
            {
                LegacyTaskOperationLoader createTaskOperationLoader =
                    new LegacyTaskOperationLoader();
                createTaskOperationLoader.CreateFromXml(operationXml,
                    operation as LegacyTaskOperation);
            }
            else if (operation is LegacySaveOperation)
            {
                LegacySaveOperationLoader createSaveOperationLoader =
                    new LegacySaveOperationLoader();
                createSaveOperationLoader.CreateFromXml(operationXml,
                    operation as LegacySaveOperation);
            }
            else if (operation is LegacyActivityBridgeOperation)
            {
                LegacyActivityBridgeOperationLoader activityBridgeLoader =
                    new LegacyActivityBridgeOperationLoader();

                activityBridgeLoader.CreateFromXml(operationXml,
                    operation as LegacyActivityBridgeOperation);
            }
        }

        protected override void createXml(LegacyHubOperation operation,
            XElement operationXml)
        {
            // Every kind of operation keeps its name, as createFromXml reads it for all of them.
            operationXml.SetValue(Xml.Name, operation.Name);

            // An operation that is neither a task, save nor activity bridge gets only its Name
            // written.
            if (operation is LegacyTaskOperation)
            {
                LegacyTaskOperationLoader createTaskOperationLoader =
                    new LegacyTaskOperationLoader();
                createTaskOperationLoader.CreateXml(
                    operation as LegacyTaskOperation, operationXml);
            }
            if (operation is LegacySaveOperation)
            {
                LegacySaveOperationLoader createSaveOperationLoader =
                    new LegacySaveOperationLoader();
                createSaveOperationLoader.CreateXml(operation as LegacySaveOperation,
                    operationXml);
            }
            else if (operation is LegacyActivityBridgeOperation)
            {
                LegacyActivityBridgeOperationLoader activityBridgeLoader =
                    new LegacyActivityBridgeOperationLoader();

                activityBridgeLoader.CreateXml(operation as LegacyActivityBridgeOperation,
                    operationXml);
            }
        }

        /// <summary>
        /// Yields only children named TaskOperation, ActivityBridge or SaveOperation and skips any
        /// other element. An unrecognised child is therefore dropped here, whereas createNew would
        /// throw on it.
        /// </summary>
        protected override IEnumerable<XElement> getListElements(XElement listXml, string singularXmlName)
        {
            foreach (XElement elementXml in listXml.Elements())
            {
                switch (elementXml.Name.LocalName)
                {
                    case Xml.TaskOperation:
                        yield return elementXml;
                        break;
                    case Xml.ActivityBridge:
                        yield return elementXml;
                        break;
                    case Xml.SaveOperation:
                        yield return elementXml;
                        break;
                    default:
                        //skip
                        break;
                }
            }
        }

        /// <summary>
        /// Chooses the element name from the runtime type and ignores defaultSingularXmlName; any
        /// other type throws.
        /// </summary>
        protected override string getSingularXmlName(LegacyHubOperation operation,
            string defaultSingularXmlName)
        {
            if (operation is LegacyTaskOperation)
            {
                return Xml.TaskOperation;
            }
            else if (operation is LegacySaveOperation)
            {
                return Xml.SaveOperation;
            }
            else if (operation is LegacyActivityBridgeOperation)
            {
                return Xml.ActivityBridge;
            }

            throw new System.Exception("Unknown operation");
        }
        
        /// <summary>
        /// Creates an empty instance of the type named by the element, e.g. &lt;SaveOperation&gt;
        /// gives a LegacySaveOperation; any other name throws with that name in the message.
        /// </summary>
        protected override LegacyHubOperation createNew(XElement operationXml)
        {
            switch(operationXml.Name.LocalName)
            {
                case Xml.TaskOperation:
                    return new LegacyTaskOperation();
                case Xml.ActivityBridge:
                    return new LegacyActivityBridgeOperation();
                case Xml.SaveOperation:
                    return new LegacySaveOperation();
                default: throw new System.Exception(
                    string.Format("{0} is not a known operation", operationXml.Name.LocalName));
            }
        }
    }
}
