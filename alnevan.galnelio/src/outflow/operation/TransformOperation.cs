/*
 * An Operation subtype that names an entity definition and carries transform settings: the
 * transform type, reference and partition-parent flags, entity source choices, optional Where
 * conditions and an optional attribute list. Its copy constructor and Copy override give
 * OutflowDef's copy constructor an independent copy, with new lists and new Conditional and
 * TransformOperationAttribute objects.
 */
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using alnevan.galnelio.common;

namespace alnevan.galnelio.outflow.operation
{
    public class TransformOperation : Operation
    {
        private string _entityDef;
        /// <summary>
        /// Attributes and Where start null. The loader sets them only when their XML elements
        /// exist, so code reading them must allow for null.
        /// </summary>
        private List<TransformOperationAttribute> _attributes;
        private List<Conditional> _where;
        private TransformType _transformType;
        private BooleanType _includeReferences;
        private BooleanType _resolvePartitionParent;
        private TransformEntitySource _entitySource;
        private string _targetEntitySource;                      // Write to a named partition known according to the outflow
        private string _targetEntitySourceAttribute;             // An entity attribute name that locates a named partition to write the entity to
        /// <summary>
        /// Read from and written to the NamedEntitySource XML value as a plain string.
        /// </summary>
        private string _namedEntitySource;

        #region Properties

        public string EntityDef
        {
            get { return _entityDef; }
            set { _entityDef = value; }
        }

        public List<TransformOperationAttribute> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
        public List<Conditional> Where
        {
            get { return _where; }
            set { _where = value; }
        }

        public TransformType TransformType
        {
            get { return _transformType; }
            set { _transformType = value; }
        }

        public BooleanType IncludeReferences
        {
            get { return _includeReferences; }
            set { _includeReferences = value; }
        }

        public BooleanType ResolvePartitionParent
        {
            get { return _resolvePartitionParent; }
            set { _resolvePartitionParent = value; }
        }

        public TransformEntitySource EntitySource
        {
            get { return _entitySource; }
            set { _entitySource = value; }
        }

        /// <summary>
        /// Name represents a named outflow partition
        /// </summary>
        public string TargetEntitySource
        {
            get { return _targetEntitySource; }
            set { _targetEntitySource = value; }
        }

        public string TargetEntitySourceAttribute
        {
            get { return _targetEntitySourceAttribute; }
            set { _targetEntitySourceAttribute = value; }
        }

        public string NamedEntitySource
        {
            get { return _namedEntitySource; }
            set { _namedEntitySource = value; }
        }

        #endregion

        public TransformOperation() { }

        /// <summary>
        /// The base constructor copies Target and Description; the string and enum fields below are
        /// assigned directly.
        /// </summary>
        public TransformOperation(TransformOperation transformOperation)
            : base(transformOperation)
        {
            this.EntityDef = transformOperation.EntityDef;
            this.IncludeReferences = transformOperation.IncludeReferences;
            this.ResolvePartitionParent = transformOperation.ResolvePartitionParent;
            this.EntitySource = transformOperation.EntitySource;
            this.NamedEntitySource = transformOperation.NamedEntitySource;
            this.TransformType = transformOperation.TransformType;
            this.TargetEntitySource = transformOperation.TargetEntitySource;
            this.TargetEntitySourceAttribute = transformOperation.TargetEntitySourceAttribute;

            // A null list stays null in the copy rather than becoming empty, so the copy matches
            // the source on whether each list was given.
            if (transformOperation.Where != null)
            {
                this.Where = new List<Conditional>();

                foreach (Conditional where in transformOperation.Where)
                {
                    // Each condition goes through Conditional's copy constructor, so the copy
                    // holds new Conditional objects rather than the source's.
                    this.Where.Add(new Conditional(where));
                }
            }

            if (transformOperation.Attributes != null)
            {
                this.Attributes = new List<TransformOperationAttribute>();

                foreach (TransformOperationAttribute attribute in transformOperation.Attributes)
                {
                    this.Attributes.Add(new TransformOperationAttribute(attribute));
                }
            }
        }

        /// <summary>
        /// The return type is Operation so that OutflowDef can copy a list of mixed operation types
        /// through this virtual call.
        /// </summary>
        public override Operation Copy()
        {
            return new TransformOperation(this);
        }
    }
}
