/*
 * Control settings for a reference list, as a data contract subclass of ControlSettings. It holds
 * boolean switches for adding, editing, updating, removing, opening, downloading and marking up
 * items, thumbnails, form letters and composite documents. It also holds two send options, four
 * default reference type keys, and data-source names for reference types and child references. The
 * parameterless constructor fills in the reference type data source and the four default keys from
 * the public constants, and every other member starts null or false. The copy constructor assigns
 * each member from the source without applying those defaults first.
 */
using System;
using System.Runtime.Serialization;

using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    [KnownType(typeof(ControlSettings))]
    [KnownType(typeof(ReferenceControlSettings))]
    [DataContract]
    public class ReferenceControlSettings : ControlSettings
    {
        /// <summary>
        /// These are the key values that the parameterless constructor applies as defaults. They
        /// are public so other code can compare a configured key with the system value.
        /// </summary>
        public const string SystemDefaultReferenceTypeKey = "SupportingDocument";
        public const string SystemDefaultCompositeReferenceTypeKey = "CompositeDocument";
        public const string SystemDefaultFormLetterReferenceTypeKey = "FormLetterDocument";
        public const string SystemViewReferenceTypeKey = "View";

        /// <summary>
        /// This and the other plain bool switches below start false and are changed only through
        /// their setters.
        /// </summary>
        private bool _canManageCompositeDocuments = false;

        [DataMember]
        public bool CanManageCompositeDocuments
        {
            get
            {
                return _canManageCompositeDocuments;
            }
            set
            {
                _canManageCompositeDocuments = value;
            }
        }

        private bool _showThumbnails = false;

        [DataMember]
        public bool ShowThumbnails
        {
            get
            {
                return _showThumbnails;
            }
            set
            {
                _showThumbnails = value;
            }
        }

        private bool _canToggleThumbnails = false;

        [DataMember]
        public bool CanToggleThumbnails
        {
            get
            {
                return _canToggleThumbnails;
            }
            set
            {
                _canToggleThumbnails = value;
            }
        }

        private bool _canAddFormLetters = false;

        [DataMember]
        public bool CanAddFormLetters
        {
            get
            {
                return _canAddFormLetters;
            }
            set
            {
                _canAddFormLetters = value;
            }
        }

        private bool _canAdd = false;

        [DataMember]
        public bool CanAdd
        {
            get
            {
                return _canAdd;
            }
            set
            {
                _canAdd = value;
            }
        }

        private bool _canEdit = false;

        [DataMember]
        public bool CanEdit
        {
            get
            {
                return _canEdit;
            }
            set
            {
                _canEdit = value;
            }
        }

        private bool _canUpdate = false;

        [DataMember]
        public bool CanUpdate
        {
            get
            {
                return _canUpdate;
            }
            set
            {
                _canUpdate = value;
            }
        }

        private bool _canRemove = false;

        [DataMember]
        public bool CanRemove
        {
            get
            {
                return _canRemove;
            }
            set
            {
                _canRemove = value;
            }
        }

        private bool _canMarkup = false;

        [DataMember]
        public bool CanMarkup
        {
            get
            {
                return _canMarkup;
            }
            set
            {
                _canMarkup = value;
            }
        }

        /// <summary>
        /// This is a BooleanType rather than a bool, unlike the switches around it. It starts at
        /// the enum's default value rather than false and is compared against BooleanType members,
        /// such as the BooleanType.True used by Panel.
        /// </summary>
        private BooleanType _canMarkupExtract;

        [DataMember]
        public BooleanType CanMarkupExtract
        {
            get
            {
                return _canMarkupExtract;
            }
            set
            {
                _canMarkupExtract = value;
            }
        }

        /// <summary>
        /// Null by default, and neither constructor gives it a fallback value.
        /// </summary>
        private string _markupExtractLabel = null;

        [DataMember]
        public string MarkupExtractLabel
        {
            get
            {
                return _markupExtractLabel;
            }
            set
            {
                _markupExtractLabel = value;
            }
        }  

        private bool _canOpen = false;

        [DataMember]
        public bool CanOpen
        {
            get
            {
                return _canOpen;
            }
            set
            {
                _canOpen = value;
            }
        }

        private bool _canDownload = false;

        [DataMember]
        public bool CanDownload
        {
            get
            {
                return _canDownload;
            }
            set
            {
                _canDownload = value;
            }
        }

        /// <summary>
        /// The parameterless constructor sets a fixed lookup name here. The copy constructor takes
        /// the source's value, even when that value is null.
        /// </summary>
        private string _referenceTypeDataSource = null;

        [DataMember]
        public string ReferenceTypeDataSource
        {
            get
            {
                return _referenceTypeDataSource;
            }
            set
            {
                _referenceTypeDataSource = value;
            }
        }

        /// <summary>
        /// The parameterless constructor sets this to SystemDefaultReferenceTypeKey. The data
        /// contract serializer does not run constructors, so a payload that omits this member
        /// leaves it null.
        /// </summary>
        private string _defaultReferenceTypeKey = null;

        [DataMember]
        public string DefaultReferenceTypeKey
        {
            get
            {
                return _defaultReferenceTypeKey;
            }
            set
            {
                _defaultReferenceTypeKey = value;
            }
        }

        private bool _alwaysIncludeOnSend;

        [DataMember]
        public bool AlwaysIncludeOnSend
        {
            get
            {
                return _alwaysIncludeOnSend;
            }
            set
            {
                _alwaysIncludeOnSend = value;
            }
        }

        /// <summary>
        /// AlwaysIncludeOnSend and this flag are stored independently; nothing here makes one imply
        /// the other.
        /// </summary>
        private bool _alwaysIncludeMarkupOnSend;

        [DataMember]
        public bool AlwaysIncludeMarkupOnSend
        {
            get
            {
                return _alwaysIncludeMarkupOnSend;
            }
            set
            {
                _alwaysIncludeMarkupOnSend = value;
            }
        }

        /// <summary>
        /// Each of the three keys starting here has a matching System constant, which only the
        /// parameterless constructor applies.
        /// </summary>
        private string _defaultCompositeReferenceTypeKey = null;

        [DataMember]
        public string DefaultCompositeReferenceTypeKey
        {
            get
            {
                return _defaultCompositeReferenceTypeKey;
            }
            set
            {
                _defaultCompositeReferenceTypeKey = value;
            }
        }

        private string _defaultFormLetterReferenceTypeKey = null;

        [DataMember]
        public string DefaultFormLetterReferenceTypeKey
        {
            get
            {
                return _defaultFormLetterReferenceTypeKey;
            }
            set
            {
                _defaultFormLetterReferenceTypeKey = value;
            }
        }

        private string _defaultViewReferenceTypeKey = null;

        [DataMember]
        public string DefaultViewReferenceTypeKey
        {
            get
            {
                return _defaultViewReferenceTypeKey;
            }
            set
            {
                _defaultViewReferenceTypeKey = value;
            }
        }

        private string _entityDefName = null;

        [DataMember]
        public string EntityDefName
        {
            get
            {
                return _entityDefName;
            }
            set
            {
                _entityDefName = value;
            }
        }

        private string _appName = null;

        [DataMember]
        public string AppName
        {
            get
            {
                return _appName;
            }
            set
            {
                _appName = value;
            }
        }

        /// <summary>
        /// IncludeChildReferences and the three child data-source names below are stored
        /// independently. Nothing here checks that the names are set when this flag is true.
        /// </summary>
        private bool _includeChildReferences = false;

        [DataMember]
        public bool IncludeChildReferences
        {
            get
            {
                return _includeChildReferences;
            }
            set
            {
                _includeChildReferences = value;
            }
        }

        private string _childReferencesDataSource = null;

        [DataMember]
        public string ChildReferencesDataSource
        {
            get
            {
                return _childReferencesDataSource;
            }
            set
            {
                _childReferencesDataSource = value;
            }
        }

        private string _childrenDataSourceField = null;

        [DataMember]
        public string ChildrenDataSourceField
        {
            get
            {
                return _childrenDataSourceField;
            }
            set
            {
                _childrenDataSourceField = value;
            }
        }

        private string _childrenReferencesDataSourceField = null;

        [DataMember]
        public string ChildrenReferencesDataSourceField
        {
            get
            {
                return _childrenReferencesDataSourceField;
            }
            set
            {
                _childrenReferencesDataSourceField = value;
            }
        }

        /// <summary>
        /// Example: new ReferenceControlSettings() yields DefaultReferenceTypeKey equal to
        /// SystemDefaultReferenceTypeKey and DefaultViewReferenceTypeKey equal to
        /// SystemViewReferenceTypeKey. CanAdd, CanEdit and the other bools stay false, and AppName
        /// and EntityDefName stay null.
        /// </summary>
        public ReferenceControlSettings()
        {
            ReferenceTypeDataSource = "alnevan_Reference.ReferenceTypeLookup";
            DefaultReferenceTypeKey = SystemDefaultReferenceTypeKey;
            DefaultCompositeReferenceTypeKey = SystemDefaultCompositeReferenceTypeKey;
            DefaultFormLetterReferenceTypeKey = SystemDefaultFormLetterReferenceTypeKey;
            DefaultViewReferenceTypeKey = SystemViewReferenceTypeKey;
        }

        /// <summary>
        /// This does not chain to the parameterless constructor, so no defaults are applied first.
        /// If the source's DefaultReferenceTypeKey is null, the copy's is null too, not
        /// SystemDefaultReferenceTypeKey. All 26 properties are assigned here, so any new property
        /// must be added to this list or copies will carry only its field default. Inherited
        /// ControlSettings members are not copied.
        /// </summary>
        public ReferenceControlSettings(ReferenceControlSettings referenceControlSettings)
        {
            CanManageCompositeDocuments = referenceControlSettings.CanManageCompositeDocuments;
            CanAddFormLetters = referenceControlSettings.CanAddFormLetters;
            ShowThumbnails = referenceControlSettings.ShowThumbnails;
            CanToggleThumbnails = referenceControlSettings.CanToggleThumbnails;
            CanAdd = referenceControlSettings.CanAdd;
            CanEdit = referenceControlSettings.CanEdit;
            CanUpdate = referenceControlSettings.CanUpdate;
            CanRemove = referenceControlSettings.CanRemove;
            CanMarkupExtract = referenceControlSettings.CanMarkupExtract;
            MarkupExtractLabel = referenceControlSettings.MarkupExtractLabel;
            CanMarkup = referenceControlSettings.CanMarkup;
            CanOpen = referenceControlSettings.CanOpen;
            CanDownload = referenceControlSettings.CanDownload;
            ReferenceTypeDataSource = referenceControlSettings.ReferenceTypeDataSource;
            DefaultReferenceTypeKey = referenceControlSettings.DefaultReferenceTypeKey;
            DefaultCompositeReferenceTypeKey = referenceControlSettings.DefaultCompositeReferenceTypeKey;
            DefaultFormLetterReferenceTypeKey = referenceControlSettings.DefaultFormLetterReferenceTypeKey;
            DefaultViewReferenceTypeKey = referenceControlSettings.DefaultViewReferenceTypeKey;
            AlwaysIncludeOnSend = referenceControlSettings.AlwaysIncludeOnSend;
            AlwaysIncludeMarkupOnSend = referenceControlSettings.AlwaysIncludeMarkupOnSend;
            AppName = referenceControlSettings.AppName;
            EntityDefName = referenceControlSettings.EntityDefName;
            IncludeChildReferences = referenceControlSettings.IncludeChildReferences;
            ChildReferencesDataSource = referenceControlSettings.ChildReferencesDataSource;
            ChildrenDataSourceField = referenceControlSettings.ChildrenDataSourceField;
            ChildrenReferencesDataSourceField = referenceControlSettings.ChildrenReferencesDataSourceField;
        }
    }
}
