/*
 * Defines the base Operation, which holds a Target and a Description, and OperationLoader, which
 * turns XML into operations and back. The element name picks the type: a Transform element becomes
 * a TransformOperation, and a TransformOperation is written as a Transform element, so both
 * directions agree. Reading fills the common fields and then the transform fields, including an
 * optional Where list parsed by ConditionalLoader and an optional Attributes list. Writing emits
 * the same names and adds Where and Attributes only when they have items. createNew,
 * createFromXml, createXml and getSingularXmlName throw OperationLoaderException for any other
 * type or name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.outflow.operation
{
    public class Operation
    {
        private string _target;
        private string _description;

        #region Properties
        public string Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        #endregion

        public Operation()
        {
        }

        /// <summary>
        /// Copies only the two base fields; subclass copy constructors chain here and copy the
        /// rest, as TransformOperation's does.
        /// </summary>
        public Operation(Operation operation)
        {
            this.Target = operation.Target;
            this.Description = operation.Description;
        }

        /// <summary>
        /// The base has nothing type-specific to copy, so it throws NotImplementedException.
        /// TransformOperation overrides it to return a new copy, and OutflowDef's copy constructor
        /// calls it on every operation.
        /// </summary>
        public virtual Operation Copy()
        {
            throw new NotImplementedException();
        }
    }

    public class OperationLoader : LoaderBase<Operation>
    {
        /// <summary>
        /// Operation and Operations are the default names; the overrides below make Transform the
        /// per-item element name for both reading and writing.
        /// </summary>
        public OperationLoader()
            : base("Operation", "Operations")
        {
        }

        protected override void createFromXml(XElement appResourceXml, Operation appResource)
        {
            appResource.Target = appResourceXml.GetString("Target");
            appResource.Description = appResourceXml.GetString("Description");

            // Only TransformOperation is handled. For any other runtime type, Target and
            // Description are set first and then OperationLoaderException is thrown.
            if (appResource is TransformOperation)
            {
                createTransformOperationFromXml(appResourceXml, appResource as TransformOperation);
            }
            else
            {
                throw new OperationLoaderException("Unknown operation '{0}'", appResource.GetType().ToString());
            }
        }

        private static class Xml
        {
            public const string EntityDef = "EntityDef";
            public const string DataType = "DataType";
            public const string Operation = "Operation";
            public const string Operations = "Operations";
            public const string Transform = "Transform";
            public const string TransformType = "TransformType";

            public const string Target = "Target";
            public const string Description = "Description";
            public const string Name = "Name";
            public const string FromPath = "FromPath";
            public const string IncludeReferences = "IncludeReferences";
            public const string ResolvePartitionParent = "ResolvePartitionParent";
            public const string Where = "Where";
            public const string Attributes = "Attributes";
            public const string Attribute = "Attribute";
            public const string Alias = "Alias";
            public const string EntityDefAttributeLabel = "EntityDefAttributeLabel";
            public const string EntityDefAttributeDescription = "EntityDefAttributeDescription";
            public const string Notes = "Notes";
            public const string EntitySource = "EntitySource";
            public const string TargetEntitySource = "TargetEntitySource";
            public const string TargetEntitySourceAttribute = "TargetEntitySourceAttribute";
            public const string NamedEntitySource = "NamedEntitySource";
        }

        /// <summary>
        /// Reads every TransformOperation field. Description and Target were already read by
        /// createFromXml under the same names, so reading them again here yields the same values.
        /// </summary>
        private void createTransformOperationFromXml(XElement appResourceXml, TransformOperation transformOperation)
        {
            transformOperation.Description = appResourceXml.GetString("Description");
            transformOperation.EntityDef = appResourceXml.GetString("EntityDef");
            transformOperation.Target = appResourceXml.GetString("Target");
            // Each enum read passes its enum's Default member as the fallback, for example
            // BooleanType.Default for IncludeReferences and ResolvePartitionParent.
            transformOperation.EntitySource = appResourceXml.GetEnum<TransformEntitySource>("EntitySource", TransformEntitySource.Default);
            transformOperation.TargetEntitySource = appResourceXml.GetString("TargetEntitySource");
            transformOperation.TargetEntitySourceAttribute = appResourceXml.GetString("TargetEntitySourceAttribute");
            transformOperation.NamedEntitySource = appResourceXml.GetString("NamedEntitySource");
            transformOperation.IncludeReferences = appResourceXml.GetEnum<BooleanType>("IncludeReferences", BooleanType.Default);
            transformOperation.ResolvePartitionParent = appResourceXml.GetEnum<BooleanType>("ResolvePartitionParent", BooleanType.Default);
            transformOperation.TransformType = appResourceXml.GetEnum<TransformType>("TransformType", TransformType.Default);

            // If a Where element is present, a new list filled by ConditionalLoader replaces any
            // existing one; if it is absent, Where keeps its current value, which is null for a
            // new TransformOperation.
            XElement whereXml = appResourceXml.Element(Xml.Where);

            if (whereXml != null)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                transformOperation.Where = new List<Conditional>();
                transformOperation.Where.AddRange(conditionalLoader.CreateListFromXml(whereXml));
            }

            // Attributes follow the same pattern. Only direct children named Attribute are read,
            // each into a new TransformOperationAttribute whose DataType falls back to
            // EntityAttributeDataType.Default.
            XElement attributesXml = appResourceXml.Element(Xml.Attributes);

            if (attributesXml != null)
            {
                transformOperation.Attributes = new List<TransformOperationAttribute>();

                foreach (XElement attributeXml in attributesXml.Elements(Xml.Attribute))
                {
                    TransformOperationAttribute transformOperationAttribute = new TransformOperationAttribute
                    {
                        Name = attributeXml.GetString(Xml.Name),
                        DataType = attributeXml.GetEnum<EntityAttributeDataType>("DataType", EntityAttributeDataType.Default),
                        Alias = attributeXml.GetString("Alias"),
                        EntityDefAttributeLabel = attributeXml.GetString("EntityDefAttributeLabel"),
                        EntityDefAttributeDescription = attributeXml.GetString("EntityDefAttributeDescription"),
                        Notes = attributeXml.GetString("Notes")
                    };

                    transformOperation.Attributes.Add(transformOperationAttribute);
                }
            }
        }

        /// <summary>
        /// Writes Target for every operation and then the type-specific fields. For any other type
        /// the exception is thrown after Target has already been set on the element.
        /// </summary>
        protected override void createXml(Operation appResource, XElement appResourceXml)
        {
            appResourceXml.SetValue("Target", appResource.Target);

            if (appResource is TransformOperation)
            {
                createTransformOperationXml(appResource as TransformOperation, appResourceXml);
            }
            else
            {
                throw new OperationLoaderException("Unknown operation '{0}'", appResource.GetType().ToString());
            }
        }

        private void createTransformOperationXml(TransformOperation transformOperation, XElement appResourceXml)
        {
            appResourceXml.SetValue("Description", transformOperation.Description);
            appResourceXml.SetValue("EntityDef", transformOperation.EntityDef);
            appResourceXml.SetValue("Target", transformOperation.Target);
            appResourceXml.SetValue("EntitySource", transformOperation.EntitySource.ToString());
            appResourceXml.SetValue("TargetEntitySource", transformOperation.TargetEntitySource);
            appResourceXml.SetValue("TargetEntitySourceAttribute", transformOperation.TargetEntitySourceAttribute);
            appResourceXml.SetValue("NamedEntitySource", transformOperation.NamedEntitySource);
            appResourceXml.SetValue("IncludeReferences", transformOperation.IncludeReferences, BooleanType.Default);
            appResourceXml.SetValue("ResolvePartitionParent", transformOperation.ResolvePartitionParent, BooleanType.Default);
            appResourceXml.SetValue("TransformType", transformOperation.TransformType.ToString());

            // Where and Attributes are written only when they have items, so an empty list and a
            // null list produce the same XML and both read back as null.
            if (transformOperation.Where != null && transformOperation.Where.Any())
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                XElement whereXml = conditionalLoader.CreateXmlFromList(transformOperation.Where, Xml.Where);
                appResourceXml.Add(whereXml);
            }

            if (transformOperation.Attributes != null && transformOperation.Attributes.Any())
            {
                // Attributes are written in list order, which is the order
                // createTransformOperationFromXml adds them back.
                XElement attributesXml = new XElement(Xml.Attributes);

                foreach (TransformOperationAttribute transformOperationAttribute in transformOperation.Attributes)
                {
                    XElement attributeXml = new XElement(Xml.Attribute);

                    attributeXml.SetValue("Name", transformOperationAttribute.Name);
                    attributeXml.SetValue("Alias", transformOperationAttribute.Alias);
                    // With no default given, this call takes a different SetValue overload from
                    // the defaulted enum calls above, with no default to omit.
                    attributeXml.SetValue("DataType", transformOperationAttribute.DataType);
                    attributeXml.SetValue("EntityDefAttributeLabel", transformOperationAttribute.EntityDefAttributeLabel);
                    attributeXml.SetValue("EntityDefAttributeDescription", transformOperationAttribute.EntityDefAttributeDescription);
                    attributeXml.SetValue("Notes", transformOperationAttribute.Notes);

                    attributesXml.Add(attributeXml);
                }

                appResourceXml.Add(attributesXml);
            }
        }

        /// <summary>
        /// Yields only direct children named Transform and does not use the singularXmlName
        /// argument. A child with any other name is skipped here rather than reported.
        /// </summary>
        protected override IEnumerable<XElement> getListElements(XElement listXml, string singularXmlName)
        {
            foreach (XElement elementXml in listXml.Elements())
            {
                if (elementXml.Name.LocalName == Xml.Transform)
                {
                    yield return elementXml;
                }
            }
        }

        /// <summary>
        /// Returns Transform as the element name for writing, the same name that getListElements
        /// and createNew look for when reading; any other type throws.
        /// </summary>
        protected override string getSingularXmlName(Operation operation, string defaultSingularXmlName)
        {
            if (operation is TransformOperation)
            {
                return Xml.Transform;
            }

            throw new OperationLoaderException("Unknown operation");
        }


        /// <summary>
        /// Picks the concrete class from the element's local name, so any XML namespace on the
        /// element is ignored.
        /// </summary>
        protected override Operation createNew(XElement operationXml)
        {
            string operationName = operationXml.Name.LocalName;

            switch (operationName)
            {
                case Xml.Transform:
                    return new TransformOperation();

                default:
                    throw new OperationLoaderException("{0} is not a known operation", operationXml.Name.LocalName);
            }
        }
    }
}
