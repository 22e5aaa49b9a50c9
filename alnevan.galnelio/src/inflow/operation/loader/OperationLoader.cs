/*
 * Reads and writes an inflow's operations as XML, where each operation's element name selects its
 * kind: Save, Delete, Transform, Custom or Script. On reading, getListElements keeps only children
 * with one of those five names, createNew builds the matching operation type from the name, and
 * createFromXml fills it by dispatching on the runtime type. On writing, getSingularXmlName picks
 * the element name from the type, and createXml fills that element through the matching per-kind
 * method. Transform and Custom operations also carry a list of target attributes, each with an
 * optional platform script handled by ScriptSettingsLoader.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using OperationLoaderException = alnevan.galnelio.outflow.operation.OperationLoaderException;

namespace alnevan.galnelio.inflow.operation.loader
{
    public class OperationLoader: LoaderBase<Operation>
    {
        /// <summary>
        /// The singular and plural names passed to the base match Xml.Operation and Xml.Operations.
        /// The overrides of getListElements and getSingularXmlName below use the per-kind names
        /// instead of the singular one.
        /// </summary>
        public OperationLoader() : base("Operation", "Operations") { }

        #region Overrides of LoaderBase<Operation>

        protected override void createFromXml(XElement operationXml, Operation operation)
        {
            // The dispatch goes by the instance's runtime type. An operation of none of these five
            // types gets no fields read and raises no error, whereas getSingularXmlName throws for
            // such a type.
            if (operation is SaveOperation)
                createSaveFromXml(operationXml, operation as SaveOperation);
            else if (operation is ScriptOperation)
                createScriptFromXml(operationXml, operation as ScriptOperation);
            else if (operation is DeleteOperation)
                createDeleteFromXml(operationXml, operation as DeleteOperation);
            else if (operation is TransformOperation)
                createTransformFromXml(operationXml, operation as TransformOperation);
            else if (operation is CustomOperation)
                createCustomFromXml(operationXml, operation as CustomOperation);
        }

        /// <summary>
        /// Save, Script and Delete read the same three fields: WorkingSet, Description and
        /// TransactionScope.
        /// </summary>
        private void createSaveFromXml(XElement operationXml, SaveOperation saveOperation)
        {
            saveOperation.WorkingSet = operationXml.GetString(Xml.WorkingSet);

            saveOperation.Description = operationXml.GetString(Xml.Description);

            // When no TransactionScope is given, OperationTransactionScope.Default is used; the
            // other kinds use the same fallback.
            saveOperation.TransactionScope = operationXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);
        }

        private void createScriptFromXml(XElement operationXml, ScriptOperation scriptOperation)
        {
            scriptOperation.WorkingSet = operationXml.GetString(Xml.WorkingSet);

            scriptOperation.Description = operationXml.GetString(Xml.Description);

            scriptOperation.TransactionScope = operationXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);

            // ScriptName is the only field that sets a Script operation apart from Save and
            // Delete.
            scriptOperation.ScriptName = operationXml.GetString(Xml.ScriptName);
        }


        private void createDeleteFromXml(XElement operationXml, DeleteOperation deleteOperation)
        {
            deleteOperation.WorkingSet = operationXml.GetString(Xml.WorkingSet);

            deleteOperation.Description = operationXml.GetString(Xml.Description);

            deleteOperation.TransactionScope = operationXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);
        }

        /// <summary>
        /// Custom reads a Name, which Transform does not, and has none of Transform's source,
        /// entity or matching settings. Its target attributes use the same element layout as
        /// Transform's.
        /// </summary>
        private void createCustomFromXml(XElement customXml, CustomOperation customOperation)
        {
            customOperation.Name = customXml.GetString(Xml.Name);

            customOperation.Description = customXml.GetString(Xml.Description);

            customOperation.TransactionScope = customXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);

            customOperation.WorkingSet = customXml.GetString(Xml.WorkingSet);

            // Without a TargetAttributes element nothing is added. With one, each TargetAttribute
            // child becomes a new TransformTargetAttribute, appended in document order, and
            // children with other names are skipped.
            var targetAttributesXml = customXml.Element(Xml.TargetAttributes);
            if (targetAttributesXml != null)
            {
                foreach (var targetAttributeXml in targetAttributesXml.Elements(Xml.TargetAttribute))
                {
                    var targetAttribute = new TransformTargetAttribute();

                    targetAttribute.Name = targetAttributeXml.GetString(Xml.Name);

                    // DataType and ResolvementType fall back to their enum Default values when not
                    // given.
                    targetAttribute.DataType = targetAttributeXml.GetEnum(Xml.DataType, EntityAttributeDataType.Default);

                    targetAttribute.SourceAttribute = targetAttributeXml.GetString(Xml.SourceAttribute);

                    targetAttribute.ResolvementType = targetAttributeXml.GetEnum(Xml.ResolvementType, TargetAttributeResolvementType.Default);

                    targetAttribute.DataSource = targetAttributeXml.GetString(Xml.DataSource);

                    targetAttribute.DataSourceParameter = targetAttributeXml.GetString(Xml.DataSourceParameter);

                    targetAttribute.EntityDefAttributeLabel = targetAttributeXml.GetString(Xml.EntityDefAttributeLabel);

                    targetAttribute.EntityDefAttributeDescription = targetAttributeXml.GetString(Xml.EntityDefAttributeDescription);

                    targetAttribute.Source = targetAttributeXml.GetString(Xml.Source);

                    targetAttribute.Notes = targetAttributeXml.GetString(Xml.Notes);

                    targetAttribute.WorkingSet = targetAttributeXml.GetString(Xml.WorkingSet);

                    // A new ScriptSettingsLoader is built per attribute. CreateFromParentXml is
                    // given this attribute element and the PlatformScript name, so each
                    // attribute's script is read from under its own element.
                    var scriptSettingsLoader = new ScriptSettingsLoader();                    
                    targetAttribute.PlatformScript = scriptSettingsLoader.CreateFromParentXml(targetAttributeXml, Xml.PlatformScript);

                    customOperation.TargetAttributes.Add(targetAttribute);
                }
            }
        }

        /// <summary>
        /// Reads the transform's scalar settings, then its optional data-source resolution script,
        /// then its target attributes.
        /// </summary>
        private void createTransformFromXml(XElement operationXml, TransformOperation transformOperation)
        {
            transformOperation.Description = operationXml.GetString(Xml.Description);

            transformOperation.Source = operationXml.GetString(Xml.Source);

            transformOperation.WorkingSet = operationXml.GetString(Xml.WorkingSet);

            transformOperation.EntityDef = operationXml.GetString(Xml.EntityDef);

            // MatchExistingBy and MatchExistingPolicy fall back to their Default values, the same
            // defaults createTransformXml passes when writing.
            transformOperation.MatchExistingBy = operationXml.GetEnum(Xml.MatchExistingBy, MatchExistingBy.Default);

            transformOperation.MatchExistingPolicy = operationXml.GetEnum(Xml.MatchExistingPolicy, MatchExistingPolicy.Default);

            transformOperation.ExistingTargetAttribute = operationXml.GetString(Xml.ExistingTargetAttribute);

            transformOperation.ExistingSourceAttribute = operationXml.GetString(Xml.ExistingSourceAttribute);

            transformOperation.ParentAttribute = operationXml.GetString(Xml.ParentAttribute);

            transformOperation.ChildAttribute = operationXml.GetString(Xml.ChildAttribute);

            // UpdateIfExisting is false when not given, the same default createTransformXml writes
            // with.
            transformOperation.UpdateIfExisting = operationXml.GetBool(Xml.UpdateIfExisting, false);

            transformOperation.KeyAttribute = operationXml.GetString(Xml.KeyAttribute);

            transformOperation.ParentKeyAttribute = operationXml.GetString(Xml.ParentKeyAttribute);

            transformOperation.DataSource = operationXml.GetString(Xml.DataSource);

            transformOperation.DataSourceAttributeName = operationXml.GetString(Xml.DataSourceAttributeName);

            transformOperation.DataSourceParameter = operationXml.GetString(Xml.DataSourceParameter);

            transformOperation.DataSourceAttributeResolution = operationXml.GetEnum(Xml.DataSourceAttributeResolution, DataSourceAttributeResolution.Default);

            // One ScriptSettingsLoader serves both the operation-level script and every target
            // attribute's PlatformScript below.
            var scriptSettingsLoader = new ScriptSettingsLoader();
            
            // The resolution script is looked up under the operation element itself, using the
            // DataSourceAttributeResolutionScript name.
            transformOperation.DataSourceAttributeResolutionScript = scriptSettingsLoader.CreateFromParentXml(operationXml, Xml.DataSourceAttributeResolutionScript);

            transformOperation.TransactionScope = operationXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);
            
            var targetAttributesXml = operationXml.Element(Xml.TargetAttributes);
            if (targetAttributesXml != null)
            {
                // This per-attribute block matches the one in createCustomFromXml field for field.
                // A new attribute field has to be added to both readers and both writers to
                // survive a round trip.
                foreach (var targetAttributeXml in targetAttributesXml.Elements(Xml.TargetAttribute))
                {
                    var targetAttribute = new TransformTargetAttribute();

                    targetAttribute.Name = targetAttributeXml.GetString(Xml.Name);

                    targetAttribute.DataType = targetAttributeXml.GetEnum(Xml.DataType, EntityAttributeDataType.Default);

                    targetAttribute.SourceAttribute = targetAttributeXml.GetString(Xml.SourceAttribute);

                    targetAttribute.ResolvementType = targetAttributeXml.GetEnum(Xml.ResolvementType, TargetAttributeResolvementType.Default);

                    targetAttribute.DataSource = targetAttributeXml.GetString(Xml.DataSource);

                    targetAttribute.DataSourceParameter = targetAttributeXml.GetString(Xml.DataSourceParameter);

                    targetAttribute.EntityDefAttributeLabel = targetAttributeXml.GetString(Xml.EntityDefAttributeLabel);

                    targetAttribute.EntityDefAttributeDescription = targetAttributeXml.GetString(Xml.EntityDefAttributeDescription);

                    targetAttribute.Source = targetAttributeXml.GetString(Xml.Source);

                    targetAttribute.Notes = targetAttributeXml.GetString(Xml.Notes);

                    targetAttribute.WorkingSet = targetAttributeXml.GetString(Xml.WorkingSet);

                    // Each attribute's PlatformScript is read from under its own TargetAttribute
                    // element, not from the operation element.
                    targetAttribute.PlatformScript = scriptSettingsLoader.CreateFromParentXml(targetAttributeXml, Xml.PlatformScript);

                    transformOperation.TargetAttributes.Add(targetAttribute);
                }
            }
        }

        protected override void createXml(Operation operation, XElement operationXml)
        {
            // Transform is checked first here, while createFromXml checks Save first. A type that
            // matches none of the checks gets no fields written.
            if (operation is TransformOperation)
                createTransformXml(operationXml, operation as TransformOperation);
            else if (operation is SaveOperation)
                createSaveXml(operationXml, operation as SaveOperation);
            else if (operation is ScriptOperation)
                createScriptXml(operationXml, operation as ScriptOperation);
            else if (operation is DeleteOperation)
                createDeleteXml(operationXml, operation as DeleteOperation);
            else if (operation is CustomOperation)
                createCustomXml(operationXml, operation as CustomOperation);
        }

        /// <summary>
        /// Writes the same three fields createSaveFromXml reads. TransactionScope is passed without
        /// a default argument.
        /// </summary>
        private void createSaveXml(XElement operationXml, SaveOperation saveOperation)
        {
            operationXml.SetValue(Xml.WorkingSet, saveOperation.WorkingSet);

            operationXml.SetValue(Xml.Description, saveOperation.Description);

            operationXml.SetValue(Xml.TransactionScope, saveOperation.TransactionScope);
        }

        /// <summary>
        /// Writes the Save fields plus ScriptName, the field createScriptFromXml reads back.
        /// </summary>
        private void createScriptXml(XElement operationXml, ScriptOperation scriptOperation)
        {
            operationXml.SetValue(Xml.WorkingSet, scriptOperation.WorkingSet);

            operationXml.SetValue(Xml.Description, scriptOperation.Description);

            operationXml.SetValue(Xml.TransactionScope, scriptOperation.TransactionScope);

            operationXml.SetValue(Xml.ScriptName, scriptOperation.ScriptName);
        }


        /// <summary>
        /// Writes the same fields as a Save operation; the kind is carried only by the element name
        /// chosen in getSingularXmlName.
        /// </summary>
        private void createDeleteXml(XElement operationXml, DeleteOperation deleteOperation)
        {
            operationXml.SetValue(Xml.WorkingSet, deleteOperation.WorkingSet);

            operationXml.SetValue(Xml.Description, deleteOperation.Description);

            operationXml.SetValue(Xml.TransactionScope, deleteOperation.TransactionScope);
        }

        /// <summary>
        /// Writes the fields createCustomFromXml reads, under the same element names, so a custom
        /// operation round-trips.
        /// </summary>
        private void createCustomXml(XElement operationXml, CustomOperation customOperation)
        {
            operationXml.SetValue(Xml.Name, customOperation.Name);

            operationXml.SetValue(Xml.Description, customOperation.Description);

            operationXml.SetValue(Xml.TransactionScope, customOperation.TransactionScope);

            operationXml.SetValue(Xml.WorkingSet, customOperation.WorkingSet);

            //Save Target Attributes
            if (customOperation.TargetAttributes != null && customOperation.TargetAttributes.Count > 0)
            {
                // The list element is built only for a non-null, non-empty list. An empty list
                // therefore writes no TargetAttributes element, and reading it back adds nothing.
                var targetAttributesXml = new XElement(Xml.TargetAttributes);
                foreach (var targetAttribute in customOperation.TargetAttributes)
                {
                    var targetAttributeXml = new XElement(Xml.TargetAttribute);

                    targetAttributeXml.SetValue(Xml.Name, targetAttribute.Name);

                    // DataType is written without a default argument, although the reader falls
                    // back to EntityAttributeDataType.Default. ResolvementType passes the same
                    // Default on both sides.
                    targetAttributeXml.SetValue(Xml.DataType, targetAttribute.DataType);

                    targetAttributeXml.SetValue(Xml.SourceAttribute, targetAttribute.SourceAttribute);

                    targetAttributeXml.SetValue(Xml.ResolvementType, targetAttribute.ResolvementType, TargetAttributeResolvementType.Default);

                    targetAttributeXml.SetValue(Xml.DataSource, targetAttribute.DataSource);

                    targetAttributeXml.SetValue(Xml.DataSourceParameter, targetAttribute.DataSourceParameter);

                    targetAttributeXml.SetValue(Xml.EntityDefAttributeLabel, targetAttribute.EntityDefAttributeLabel);

                    targetAttributeXml.SetValue(Xml.EntityDefAttributeDescription, targetAttribute.EntityDefAttributeDescription);

                    targetAttributeXml.SetValue(Xml.Source, targetAttribute.Source);

                    targetAttributeXml.SetValue(Xml.Notes, targetAttribute.Notes);

                    targetAttributeXml.SetValue(Xml.WorkingSet, targetAttribute.WorkingSet);

                    var scriptSettingsLoader = new ScriptSettingsLoader();
                    // Hands the attribute's PlatformScript to ScriptSettingsLoader, with this
                    // attribute element as parent and the PlatformScript name, mirroring
                    // CreateFromParentXml on the read side.
                    scriptSettingsLoader.CreateInParentXml(targetAttributeXml, Xml.PlatformScript, targetAttribute.PlatformScript);

                    targetAttributesXml.Add(targetAttributeXml);
                }

                // The list element is attached after all its children are built, so it follows the
                // scalar fields already set on the operation element.
                operationXml.Add(targetAttributesXml);
            }
        }

        /// <summary>
        /// Writes every field createTransformFromXml reads, under the same element names.
        /// </summary>
        private void createTransformXml(XElement operationXml, TransformOperation transformOperation)
        {
            operationXml.SetValue(Xml.Description, transformOperation.Description);

            operationXml.SetValue(Xml.Source, transformOperation.Source);

            operationXml.SetValue(Xml.WorkingSet, transformOperation.WorkingSet);

            operationXml.SetValue(Xml.EntityDef, transformOperation.EntityDef);

            // The enum defaults passed here are the same ones the reader falls back to:
            // MatchExistingBy.Default, MatchExistingPolicy.Default and, below,
            // DataSourceAttributeResolution.Default.
            operationXml.SetValue(Xml.MatchExistingBy, transformOperation.MatchExistingBy, MatchExistingBy.Default);

            operationXml.SetValue(Xml.MatchExistingPolicy, transformOperation.MatchExistingPolicy, MatchExistingPolicy.Default);

            operationXml.SetValue(Xml.ExistingSourceAttribute, transformOperation.ExistingSourceAttribute);

            operationXml.SetValue(Xml.ExistingTargetAttribute, transformOperation.ExistingTargetAttribute);

            operationXml.SetValue(Xml.ParentAttribute, transformOperation.ParentAttribute);

            operationXml.SetValue(Xml.ChildAttribute, transformOperation.ChildAttribute);

            // False is passed as the default, matching the GetBool fallback in
            // createTransformFromXml.
            operationXml.SetValue(Xml.UpdateIfExisting, transformOperation.UpdateIfExisting, false);

            operationXml.SetValue(Xml.KeyAttribute, transformOperation.KeyAttribute);

            operationXml.SetValue(Xml.ParentKeyAttribute, transformOperation.ParentKeyAttribute);

            operationXml.SetValue(Xml.DataSource, transformOperation.DataSource);

            operationXml.SetValue(Xml.DataSourceAttributeName, transformOperation.DataSourceAttributeName);

            operationXml.SetValue(Xml.DataSourceParameter, transformOperation.DataSourceParameter);

            operationXml.SetValue(Xml.DataSourceAttributeResolution, transformOperation.DataSourceAttributeResolution, DataSourceAttributeResolution.Default);

            var scriptSettingsLoader = new ScriptSettingsLoader();
            // The resolution script is written under the operation element with the same child
            // name the reader looks for.
            scriptSettingsLoader.CreateInParentXml(operationXml, Xml.DataSourceAttributeResolutionScript, transformOperation.DataSourceAttributeResolutionScript);

            // Unlike the enums above, TransactionScope is written without a default argument, as
            // in the other operation kinds.
            operationXml.SetValue(Xml.TransactionScope, transformOperation.TransactionScope);

            //Save TargetAttributes
            if (transformOperation.TargetAttributes != null && transformOperation.TargetAttributes.Count > 0)
            {
                // As in createCustomXml, the list element is built only for a non-null, non-empty
                // list, and each attribute element repeats the same field layout.
                var targetAttributesXml = new XElement(Xml.TargetAttributes);
                foreach (var targetAttribute in transformOperation.TargetAttributes)
                {
                    var targetAttributeXml = new XElement(Xml.TargetAttribute);

                    targetAttributeXml.SetValue(Xml.Name, targetAttribute.Name);

                    targetAttributeXml.SetValue(Xml.DataType, targetAttribute.DataType);

                    targetAttributeXml.SetValue(Xml.SourceAttribute, targetAttribute.SourceAttribute);

                    targetAttributeXml.SetValue(Xml.ResolvementType, targetAttribute.ResolvementType, TargetAttributeResolvementType.Default);

                    targetAttributeXml.SetValue(Xml.DataSource, targetAttribute.DataSource);

                    targetAttributeXml.SetValue(Xml.DataSourceParameter, targetAttribute.DataSourceParameter);

                    targetAttributeXml.SetValue(Xml.EntityDefAttributeLabel, targetAttribute.EntityDefAttributeLabel);

                    targetAttributeXml.SetValue(Xml.EntityDefAttributeDescription, targetAttribute.EntityDefAttributeDescription);

                    targetAttributeXml.SetValue(Xml.Source, targetAttribute.Source);

                    targetAttributeXml.SetValue(Xml.Notes, targetAttribute.Notes);

                    targetAttributeXml.SetValue(Xml.WorkingSet, targetAttribute.WorkingSet);

                    // The loader created above is reused for each attribute's PlatformScript, with
                    // the attribute element as parent.
                    scriptSettingsLoader.CreateInParentXml(targetAttributeXml, Xml.PlatformScript, targetAttribute.PlatformScript);

                    targetAttributesXml.Add(targetAttributeXml);
                }

                operationXml.Add(targetAttributesXml);
            }
        }

        /// <summary>
        /// Ignores singularXmlName and lazily yields, in document order, every direct child named
        /// Save, Delete, Transform, Script or Custom. For example,
        /// &lt;Operations&gt;&lt;Save/&gt;&lt;Foo/&gt;&lt;Transform/&gt;&lt;/Operations&gt; yields
        /// the Save and Transform elements and drops Foo without error. These five names must stay
        /// in step with createNew, which throws on any other name.
        /// </summary>
        protected override IEnumerable<XElement> getListElements(XElement listXml, string singularXmlName)
        {
            foreach (var operationXml in listXml.Elements())
            {
                // Only the local name is compared, so an element's namespace does not affect which
                // kind it is taken as.
                var name = operationXml.Name.LocalName;
                if (name == Xml.Save || name == Xml.Delete || name == Xml.Transform || name == Xml.Script || name == Xml.Custom)
                    yield return operationXml;
            }
        }

        /// <summary>
        /// Ignores the default name and returns the element name for the operation's type. A
        /// TransformOperation is therefore written as a Transform element inside Operations, not as
        /// an Operation element.
        /// </summary>
        protected override string getSingularXmlName(Operation operation, string defaultSingularXmlName)
        {
            if (operation is TransformOperation)
                return Xml.Transform;

            if (operation is SaveOperation)
                return Xml.Save;

            if (operation is DeleteOperation)
                return Xml.Delete;

            if (operation is CustomOperation)
                return Xml.Custom;

            if (operation is ScriptOperation)
                return Xml.Script;

            // Reached only when the operation is none of the five types checked above.
            throw new OperationLoaderException("Unknown operation");
        }

        /// <summary>
        /// Chooses the concrete type from the element's local name, the inverse of
        /// getSingularXmlName. An element named anything else, such as Foo, raises
        /// OperationLoaderException with that name filled into the message.
        /// </summary>
        protected override Operation createNew(XElement operationXml)
        {
            switch (operationXml.Name.LocalName)
            {
                case Xml.Save:
                    return new SaveOperation();
                case Xml.Delete:
                    return new DeleteOperation();
                case Xml.Transform:
                    return new TransformOperation();
                case Xml.Custom:
                    return new CustomOperation();
                case Xml.Script:
                    return new ScriptOperation();
                default:
                    throw new OperationLoaderException("{0} is not a known operation", operationXml.Name.LocalName);
            }
        }
        #endregion
        
        /// <summary>
        /// Element names for operations. Save, Delete, Transform, Script and Custom also act as the
        /// kind selectors in getListElements, getSingularXmlName and createNew, so renaming one
        /// changes which elements are recognised and how each kind is written.
        /// </summary>
        public static class Xml
        {
            public const string Description = "Description";
            public const string Custom = "Custom";
            public const string Name = "Name";
            public const string DataType = "DataType";
            public const string SourceAttribute = "SourceAttribute";
            public const string ResolvementType = "ResolvementType";
            public const string DataSource = "DataSource";
            public const string DataSourceAttributeName = "DataSourceAttributeName";
            public const string DataSourceParameter = "DataSourceParameter";
            public const string DataSourceAttributeResolution = "DataSourceAttributeResolution";
            public const string DataSourceAttributeResolutionScript = "DataSourceAttributeResolutionScript";
            public const string Operation = "Operation";
            public const string Operations = "Operations";
            public const string PlatformScript = "PlatformScript";
            public const string Transform = "Transform";
            public const string Save = "Save";
            public const string Script = "Script";
            public const string Delete = "Delete";
            public const string WorkingSet = "WorkingSet";
            public const string Source = "Source";
            public const string Notes = "Notes";
            public const string EntityDef = "EntityDef";
            public const string MatchExistingBy = "MatchExistingBy";
            public const string MatchExistingPolicy = "MatchExistingPolicy";
            public const string ExistingTargetAttribute = "ExistingTargetAttribute";
            public const string ExistingSourceAttribute = "ExistingSourceAttribute";
            public const string TargetAttributes = "TargetAttributes";
            public const string TargetAttribute = "TargetAttribute";
            public const string ParentAttribute = "ParentAttribute";
            public const string ChildAttribute = "ChildAttribute";
            public const string UpdateIfExisting = "UpdateIfExisting";
            public const string EntityDefAttributeLabel = "EntityDefAttributeLabel";
            public const string EntityDefAttributeDescription = "EntityDefAttributeDescription";
            public const string KeyAttribute = "KeyAttribute";
            public const string ParentKeyAttribute = "ParentKeyAttribute";
            public const string TransactionScope = "TransactionScope";
            public const string ScriptName = "ScriptName";
        }
    }
}
