/*
 * Describes a view as a hub event built on a PropertyCollection. Plain values such as the action,
 * the domain code and the read-only and commandable flags are read and written there directly. The
 * view definition, lookup lists, portable views, validations, location data, auto-number defaults
 * and item commands infos are each cached in a field and mirrored as a nested node. The
 * list-shaped parts are created lazily on the first add, and onPropertiesSet rebuilds every cache
 * from its node when the event is loaded from existing properties. Entity data values go through
 * Properties.EntityDatas, which takes two property names for each value.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.location;
using alnevan.galnelio.hub.validation;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.view
{
    public class ViewEvent : HubEvent<ViewEvent>
    {
        #region Names

        private static class Names
        {
            public const string ViewEvent = "ViewEvent";
            public const string PartitionId = "PartitionId";
            public const string ViewDef = "ViewDef";
            public const string LookupLists = "LookupLists";
            public const string PortableViews = "PortableViews";
            public const string Action = "Action";
            public const string Validations = "Validations";
            public const string AutoNumberDefaults = "AutoNumberDefaults";
            /// <summary>
            /// The entity data keys come in pairs, a Strings name and a Pack name, always passed
            /// together to Properties.EntityDatas. The DefaultEntityDataPack constant holds the
            /// string DefaultEntityDataPacks, so that plural form is the key used in the data.
            /// </summary>
            public const string DefaultEntityDataStrings = "DefaultEntityDataStrings";
            public const string DefaultEntityDataPack = "DefaultEntityDataPacks";
            public const string LocalContactEntityDataStrings = "LocalContactEntityDataStrings";
            public const string LocalContactEntityDataPack = "LocalContactEntityDataPack";
            public const string IsReadOnly = "IsReadOnly";
            public const string DomainCode = "DomainCode";
            public const string IsCommandable = "IsCommandable";
            public const string LocationData = "LocationData";
            public const string ItemCommandsInfos = "ItemCommandsInfos";
        }

        #endregion

        public override string EventName { get { return "View"; } }

        /// <summary>
        /// Cached wrappers over nested nodes. Each is kept in step with its node by the setters and
        /// add methods, and each is refilled in onPropertiesSet.
        /// </summary>
        private ViewDef _viewDef;
        private LookupListCollection _lookupLists;
        private PortableViewInfoCollection _portableViews;
        private ValidationCollection _validations;
        private LocationData _locationData;

        private PropertiedCollection<AutoNumberDefaults> _autoNumberDefaults;

        private PropertiedCollection<ItemCommandsInfo> _itemCommandsInfos;


        public ViewDef ViewDef()
        {
            return _viewDef;
        }

        public ViewEvent ViewDef(ViewDef viewDef)
        {
            _viewDef = viewDef;
            // A null viewDef stores null under ViewDef, matching the cleared field.
            Properties.Properties(Names.ViewDef, (viewDef != null) ? viewDef.Properties : null);
            return this;
        }

        public string Action()
        {

            return Properties.String(Names.Action);
        }

        public ViewEvent Action(string action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

        public IEnumerable<LookupList> LookupLists()
        {
            // Returns null, not an empty sequence, when no lookup list was added or loaded.
            // PortableViews behaves the same way, while Validations, AutoNumberDefaults and
            // ItemCommandsInfos fall back to empty results.
            return _lookupLists;
        }

        public ViewEvent LookupList(LookupList lookupList)
        {
            // The first LookupList call creates the LookupLists node; later calls append to it.
            if (_lookupLists == null)
                _lookupLists = new LookupListCollection(Properties.New(Names.LookupLists));

            _lookupLists.Add(lookupList);
            return this;
        }

        public IEnumerable<PortableViewInfo> PortableViews()
        {
            return _portableViews;
        }

        public ViewEvent PortableView(PortableViewInfo portableView)
        {
            if (_portableViews == null)
                _portableViews = new PortableViewInfoCollection(Properties.New(Names.PortableViews));

            _portableViews.Add(portableView);
            return this;
        }

        public IEnumerable<Validation> Validations()
        {
            return _validations ?? Enumerable.Empty<Validation>();
        }

        public ViewEvent Validation(Validation validation)
        {
            // The Validations node is wrapped by ValidationCollection, whose factory turns an
            // IsRequired node into IsRequired and throws PlatformException for any other node
            // name.
            if (_validations == null)
                _validations = new ValidationCollection(Properties.New(Names.Validations));

            _validations.Add(validation);
            return this;
        }

        public ViewEvent RemoveValidation(Validation validation)
        {
            // Removing when no validation was ever added or loaded does nothing.
            if (_validations != null)
            {
                _validations.Remove(validation);
            }
            return this;
        }

        public string DomainCode()
        {
            return Properties.String(Names.DomainCode);
        }

        public ViewEvent DomainCode(string domainCode)
        {
            Properties.String(Names.DomainCode, domainCode);
            return this;
        }

        public EntityData LocalContactEntityData()
        {
            // The local contact is stored as a one-element EntityData array, so this returns the
            // first element, or null when nothing is stored.
            var localContactEntityDataStrings = Properties.EntityDatas(Names.LocalContactEntityDataStrings,
                                                                       Names.LocalContactEntityDataPack);
            return localContactEntityDataStrings == null ? null : localContactEntityDataStrings.FirstOrDefault();
        }

        public ViewEvent LocalContactEntityData(EntityData localContactEntityDatas)
        {
            // The single value is wrapped in an array to fit the shared EntityDatas call; a null
            // argument is stored as an array holding one null.
            Properties.EntityDatas(Names.LocalContactEntityDataStrings, Names.LocalContactEntityDataPack,
                                   new[] { localContactEntityDatas });
            return this;
        }

        public IEnumerable<EntityData> DefaultEntityDatas()
        {
            // Falls back to an empty sequence when no default entity data is stored.
            return Properties.EntityDatas(Names.DefaultEntityDataStrings, Names.DefaultEntityDataPack) ??
                   Enumerable.Empty<EntityData>();
        }

        public ViewEvent DefaultEntityDatas(IEnumerable<EntityData> defaultEntityDatas)
        {
            // ToArray enumerates the argument once and throws ArgumentNullException if the
            // sequence itself is null.
            Properties.EntityDatas(Names.DefaultEntityDataStrings, Names.DefaultEntityDataPack, defaultEntityDatas.ToArray());
            return this;
        }

        public IOrdered<AutoNumberDefaults> AutoNumberDefaults()
        {
            // When nothing has been added or loaded, the field is null and OrderedHelper's Empty
            // is returned in its place.
            return _autoNumberDefaults ?? OrderedHelper<AutoNumberDefaults>.Empty;
        }

        public ViewEvent AutoNumberDefaults(AutoNumberDefaults defaults)
        {
            // Uses the generic PropertiedCollection with no factory argument, unlike the typed
            // collections in this namespace.
            if (_autoNumberDefaults == null)
                _autoNumberDefaults = new PropertiedCollection<AutoNumberDefaults>(Properties.New(Names.AutoNumberDefaults));

            _autoNumberDefaults.Add(defaults);

            return this;
        }

        public bool IsReadOnly()
        {
            // An unset IsReadOnly reads as false.
            return Properties.BoolOrDefault(Names.IsReadOnly, false).Value;
        }

        public ViewEvent IsReadOnly(bool isReadOnly)
        {
            Properties.Bool(Names.IsReadOnly, isReadOnly);
            return this;
        }

        public bool? IsCommandable()
        {
            // Unlike IsReadOnly, the bool? from BoolOrDefault is returned as is, without .Value,
            // so this getter passes on whatever the one-argument overload yields when the flag is
            // unset.
            return Properties.BoolOrDefault(Names.IsCommandable);
        }

        public ViewEvent IsCommandable(bool isCommandable)
        {
            Properties.Bool(Names.IsCommandable, isCommandable);
            return this;
        }

        public LocationData LocationData()
        {
            return _locationData;
        }

        public ViewEvent LocationData(LocationData locationData)
        {
            _locationData = locationData;
            // Reads the field that was just assigned, so a null locationData stores null under
            // LocationData.
            Properties.Properties(Names.LocationData, _locationData != null ? _locationData.Properties : null);
            return this;
        }

        public IEnumerable<ItemCommandsInfo> ItemCommandsInfos()
        {
            // Declared as IEnumerable, yet it falls back to the same OrderedHelper Empty used for
            // AutoNumberDefaults.
            return _itemCommandsInfos ?? OrderedHelper<ItemCommandsInfo>.Empty;
        }

        public ViewEvent ItemCommandsInfo(ItemCommandsInfo itemCommandsInfo)
        {
            if (_itemCommandsInfos == null)
                _itemCommandsInfos = new PropertiedCollection<ItemCommandsInfo>(Properties.New(Names.ItemCommandsInfos));

            _itemCommandsInfos.Add(itemCommandsInfo);
            return this;
        }

        public ViewEvent() : base(Names.ViewEvent)
        {
        }

        public ViewEvent(HubPath hubPath) : base(Names.ViewEvent, hubPath)
        {
        }

        public ViewEvent(PropertyCollection properties) : base(properties)
        {
        }

        public override string GetEventLabel()
        {
            // The label is the hub path alone, with no action appended, unlike StepEvent's label.
            return string.Format("{0}", HubPath());
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each nested node is optional. A missing node leaves its field unchanged, and a
            // present node replaces the cached wrapper, so the setters and the loaded state stay
            // aligned.
            var viewDefProperties = Properties.Properties(Names.ViewDef);
            if (viewDefProperties != null)
                _viewDef = new ViewDef(viewDefProperties);

            var lookUpListsProperties = Properties.Properties(Names.LookupLists);
            if (lookUpListsProperties != null)
                _lookupLists = new LookupListCollection(lookUpListsProperties);

            var portableViewsProperties = Properties.Properties(Names.PortableViews);
            if (portableViewsProperties != null)
                _portableViews = new PortableViewInfoCollection(portableViewsProperties);

            var validationsProperties = Properties.Properties(Names.Validations);
            if (validationsProperties != null)
                _validations = new ValidationCollection(validationsProperties);

            var locationDataProperties = Properties.Properties(Names.LocationData);
            if (locationDataProperties != null)
                _locationData = new LocationData(locationDataProperties);

            // Auto-number defaults and item commands infos use the generic PropertiedCollection
            // here too, matching their add methods.
            var autoNumberDefaultsProperties = Properties.Properties(Names.AutoNumberDefaults);
            if (autoNumberDefaultsProperties != null)
                _autoNumberDefaults = new PropertiedCollection<AutoNumberDefaults>(autoNumberDefaultsProperties);

            var itemCommandsInfosProperties = Properties.Properties(Names.ItemCommandsInfos);
            if (itemCommandsInfosProperties != null)
                _itemCommandsInfos = new PropertiedCollection<ItemCommandsInfo>(itemCommandsInfosProperties);
        }
    }
}
