using System;
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.reference
{
    /// <summary>
    /// A document reference, either simple or composite. A composite is built from Items, and its
    /// current state is derived from those items rather than stored.
    /// </summary>
    public class Reference
    {
        #region User-Created Member Variables

        private List<CompositeReferenceItem> _items;
        private bool _isCurrent;
        private FileItem _sourceFile;
        private Entity _sourceFileEntity;
        private string _createSource;
        private string _description;
        private string _displayValue;
        private bool _includeOnSend;
        private bool _includeMarkupOnSend;
        private EntityKey _key;
        private string _clientId;
        private DateTime _sourceLastUpdated;
        private long _originalInstanceId;
        private string _referenceType;
        private EntitySet _sourceEntity;
        private EntitySet _referenceEntity;
        private bool _isComposite;
        private bool _isTemplate;
        private bool _isCurrentDisplay;
        private bool _isCurrentDisplaySet;
        private bool _isRemoved;
        private bool _compositeRequiresRender;
        #endregion

        #region Constructors

        /// <summary>
        /// Empty constructor
        /// </summary>
        public Reference()
        {
            // Initial member variables
            Key = new EntityKey();
            // A fresh GUID gives every new reference its own client identifier. The copy
            // constructor overwrites it with the source's value.
            ClientId = Guid.NewGuid().ToString();
            SourceFile = new FileItem();
            SourceEntity = new EntitySet();
            // Items starts as an empty list, so readers such as the loader can Clear and Add to it
            // without a null check.
            Items = new List<CompositeReferenceItem>();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="reference"></param>
        public Reference(Reference reference)
        {
            // The copy is shallow. SourceFile, SourceFileEntity, SourceEntity and ReferenceEntity
            // are shared with the source reference, so mutating them through either object affects
            // both.
            this.Identifier = reference.Identifier;
            this.CreateSource = reference.CreateSource;
            this.SourceFile = reference.SourceFile;
            this.SourceFileEntity = reference.SourceFileEntity;
            this.Description = reference.Description;
            this.DisplayValue = reference.DisplayValue;
            this.IncludeOnSend = reference.IncludeOnSend;
            this.IncludeMarkupOnSend = reference.IncludeMarkupOnSend;
            // The key is not copied. The copy starts with an empty EntityKey, while ClientId and
            // Identifier are carried over from the source.
            this.Key = new EntityKey();
            this.SourceLastUpdated = reference.SourceLastUpdated;
            this.OriginalInstanceId = reference.OriginalInstanceId;
            this.ReferenceType = reference.ReferenceType;
            this.SourceEntity = reference.SourceEntity;
            this.ReferenceEntity = reference.ReferenceEntity;
            this.ClientId = reference.ClientId;
            // IsComposite must be assigned before IsCurrent. The IsCurrent setter ignores the
            // value when the reference is composite.
            this.IsComposite = reference.IsComposite;
            this.IsTemplate = reference.IsTemplate;
            // IsCurrentDisplay is not copied directly. When the source is not composite, this
            // assignment sets it to the same value as IsCurrent, because the display flag has not
            // yet been set explicitly on the new object.
            this.IsCurrent = reference.IsCurrent;
            this.IsRemoved = reference.IsRemoved;
            this.CompositeRequiresRender = reference.CompositeRequiresRender;

            // A new list is created so that adding or removing items on the copy does not change
            // the source. The item objects themselves are still shared.
            this.Items = new List<CompositeReferenceItem>();
            this.Items.AddRange(reference.Items);

        }

        #endregion

        #region User-Created Properties

        /// <summary>
        /// Gets the field source file.
        /// </summary>
        /// <value>
        /// The field source file.
        /// </value>
        public FileItem SourceFile
        {
            get
            {
                return _sourceFile;
            }
            set
            {
                this._sourceFile = value;
            }
        }

        /// <summary>
        /// Gets the field source file entity.
        /// </summary>
        /// <value>
        /// The field source file entity.
        /// </value>
        public Entity SourceFileEntity
        {
            get
            {
                return _sourceFileEntity;
            }
            set
            {
                this._sourceFileEntity = value;
            }
        }

        /// <summary>
        /// Gets the create source.
        /// </summary>
        /// <value>
        /// The create source.
        /// </value>
        public string CreateSource
        {
            get
            {
                return _createSource;
            }
            set
            {
                this._createSource = value;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                this._description = value;
            }
        }

        /// <summary>
        /// Gets the display value.
        /// </summary>
        /// <value>
        /// The display value.
        /// </value>
        public string DisplayValue
        {
            get
            {
                return _displayValue;
            }
            set
            {
                this._displayValue = value;
            }
        }

        /// <summary>
        /// Gets the field include on send.
        /// </summary>
        /// <value>
        /// The field include on send.
        /// </value>
        public bool IncludeOnSend
        {
            get
            {
                return _includeOnSend;
            }
            set
            {
                this._includeOnSend = value;
            }
        }

        /// <summary>
        /// Gets the field include markup on send.
        /// </summary>
        /// <value>
        /// The field include markup on send.
        /// </value>
        public bool IncludeMarkupOnSend
        {
            get
            {
                return _includeMarkupOnSend;
            }
            set
            {
                this._includeMarkupOnSend = value;
            }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public EntityKey Key
        {
            get
            {
                return _key;
            }
            set
            {
                this._key = value;
            }
        }

        /// <summary>
        /// Gets the client identifier.
        /// </summary>
        /// <value>
        /// The client identifier.
        /// </value>
        public string ClientId
        {
            get
            {
                return _clientId;
            }
            set
            {
                this._clientId = value;
            }
        }

        /// <summary>
        /// Gets the field source last updated.
        /// </summary>
        /// <value>
        /// The field source last updated.
        /// </value>
        public DateTime SourceLastUpdated
        {
            get
            {
                return _sourceLastUpdated;
            }
            set
            {
                this._sourceLastUpdated = value;
            }
        }

        /// <summary>
        /// Gets the field original instance identifier.
        /// </summary>
        /// <value>
        /// The field original instance identifier.
        /// </value>
        public long OriginalInstanceId
        {
            get
            {
                return _originalInstanceId;
            }
            set
            {
                this._originalInstanceId = value;
            }
        }

        /// <summary>
        /// Gets the type of the reference.
        /// </summary>
        /// <value>
        /// The type of the reference.
        /// </value>
        public string ReferenceType
        {
            get
            {
                return _referenceType;
            }
            set
            {
                this._referenceType = value;
            }
        }

        /// <summary>
        /// Gets the field source entity.
        /// </summary>
        /// <value>
        /// The field source entity.
        /// </value>
        public EntitySet SourceEntity
        {
            get
            {
                return _sourceEntity;
            }
            set
            {
                this._sourceEntity = value;
            }
        }

        /// <summary>
        /// Gets the field reference entity.
        /// </summary>
        /// <value>
        /// The field reference entity.
        /// </value>
        public EntitySet ReferenceEntity
        {
            get
            {
                return _referenceEntity;
            }
            set
            {
                this._referenceEntity = value;
            }
        }

        /// <summary>
        /// Gets the field is composite.
        /// </summary>
        /// <value>
        /// The field is composite.
        /// </value>
        public bool IsComposite
        {
            get
            {
                return _isComposite;
            }
            set
            {
                this._isComposite = value;
            }
        }

        /// <summary>
        /// Gets the field is template.
        /// </summary>
        /// <value>
        /// The field is template.
        /// </value>
        public bool IsTemplate
        {
            get
            {
                return _isTemplate;
            }
            set
            {
                this._isTemplate = value;
            }
        }

        /// <summary>
        /// Gets the field is current.
        /// </summary>
        /// <value>
        /// The field is current.
        /// </value>
        public bool IsCurrent
        {
            get
            {
                // For a composite, the stored value is recomputed and cached on every read. Any
                // value passed to the setter is ignored.
                if (IsComposite)
                {
                    var isCurrent = true;

                    // A composite with no items, or a null list, counts as current.
                    if (Items != null && Items.Any())
                    {
                        foreach (var item in Items)
                        {
                            // Items with no reference, or whose reference is marked removed, are
                            // skipped and cannot make the composite stale.
                            if (item.ItemReference != null && !item.ItemReference.IsRemoved)
                            {
                                // An item is stale when its reference is not current, or when the
                                // instance id recorded on the item differs from the reference's
                                // own. For example, a recorded id of 4 against an
                                // OriginalInstanceId of 5 makes the composite not current.
                                if (!item.ItemReference.IsCurrent || item.ReferenceOriginalInstanceId != item.ItemReference.OriginalInstanceId)
                                {
                                    isCurrent = false;
                                    break;
                                }

                            }
                        }

                    }

                    _isCurrent = isCurrent;
                }

                return _isCurrent;
            }
            set
            {
                // Assignments to a composite are silently dropped, because its state is derived
                // from the items.
                if (!IsComposite)
                {
                    _isCurrent = value;
                    // IsCurrentDisplay follows IsCurrent only until it has been set explicitly
                    // once. After that it keeps its own value.
                    if (!_isCurrentDisplaySet)
                    {
                        IsCurrentDisplay = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the field is current display.
        /// </summary>
        /// <value>
        /// The field is current display.
        /// </value>
        public bool IsCurrentDisplay
        {
            get
            {
                // A composite always shows its derived IsCurrent. The stored display value is used
                // only for simple references.
                return IsComposite ? IsCurrent : _isCurrentDisplay;
            }
            set
            {
                if (!IsComposite)
                {
                    // Once this flag is set it is never reset, so later IsCurrent assignments no
                    // longer change the display value.
                    _isCurrentDisplaySet = true;
                    _isCurrentDisplay = value;
                }
            }
        }

        /// <summary>
        /// Gets the field is removed.
        /// </summary>
        /// <value>
        /// The field is removed.
        /// </value>
        public bool IsRemoved
        {
            get
            {
                return _isRemoved;
            }
            set
            {
                this._isRemoved = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the reference's composite requires rendering.  This would be due to a sub reference that is the primary
        /// </summary>
        public bool CompositeRequiresRender
        {
            get
            {
                return _compositeRequiresRender;
            }
            set
            {
                this._compositeRequiresRender = value;
            }
        }

        /// <summary>
        /// Gets the composite reference items that make up this reference.
        /// </summary> 
        public List<CompositeReferenceItem> Items
        {
            get
            {
                return _items;
            }
            set
            {
                this._items = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has entity.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has entity; otherwise, <c>false</c>.
        /// </value>
        public bool HasEntity
        {
            get
            {
                // This assumes SourceEntity.Entities is not null whenever SourceEntity is set.
                return SourceEntity != null && SourceEntity.Entities.Any();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is reference.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reference; otherwise, <c>false</c>.
        /// </value>
        public bool IsReference
        {
            get
            {
                // Like HasEntity, this is true only when ReferenceEntity holds at least one
                // entity. Both properties decide whether the loader writes the entity set.
                return ReferenceEntity != null && ReferenceEntity.Entities.Any();
            }
        }
        #endregion

        #region XSD-Created Properties

        /// <summary>
        /// Gets the field identifier.
        /// </summary>
        /// <value>
        /// The field identifier.
        /// </value>
        public Guid Identifier { get; set; }

        /// <summary>
        /// Gets the field id.
        /// </summary>
        /// <value>
        /// The field id.
        /// </value>
        public long Id { get; set; }
        #endregion
    }
}
