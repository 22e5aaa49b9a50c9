/*
 * Defines a hub definition and its Log, LogDef and MapDef parts as typed views over a
 * PropertyCollection tree, with HubDefCollection and LogCollection holding lists of them. Scalar
 * settings such as names, labels and flags are read and written straight through Properties by
 * key. Each list section is held in a typed collection field that is created lazily through
 * Properties.New, so the tree gains that section only when something is added or IBuild.Prepare
 * runs. Single-object parts such as LogDef, Parenting, Send and the permissions are kept both in a
 * field and as a child node under their key. In onPropertiesSet each class rewraps whatever child
 * nodes exist into its fields, so an object built over loaded properties exposes the same parts a
 * fluent builder would. Setters return the instance so calls can be chained.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.form;
using alnevan.galnelio.hub.definition.logaction;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.data;
using Form = alnevan.galnelio.hub.definition.form.Form;
using Sort = alnevan.galnelio.hub.query.sort.Sort;

namespace alnevan.galnelio.hub.definition
{
	/// <summary>
	/// Describes one hub: its name, label, entity, start points, actors, steps, views, queries,
	/// maps, events, logs, forms, send settings and a set of per-action permissions, all stored in
	/// one property node and mirrored in typed fields.
	/// </summary>
	public class HubDef : Propertied, IBuild
	{
		/// <summary>
		/// Each collection field stays null until its section is added to, loaded or prepared; the
		/// matching getter substitutes an empty ordered sequence, so callers never receive null
		/// from a list getter.
		/// </summary>
		StartCollection _starts;
        ActorCollection _actors;
		StepCollection _steps;
		ViewDefCollection _viewDefs;
        QueryCollection _queries;
		MapDefCollection _mapDefs;
		PortableViewCollection _portableViews;
		OnEventCollection _onEvents;
		LogDef _logDef;
		LogCollection _logs;
		Parenting _parenting;
		ChildInsert _childInsert;
		ItemBehaviorCollection _itemBehaviors;
		LogActionCollection _logActions;
		FormCollection _forms;
		PartitionScope _PartitionScope;
		Send _send;
		/// <summary>
		/// The permission fields mirror child nodes under the matching Names keys; each setter
		/// replaces field and node together, and onPropertiesSet rebuilds them from the tree.
		/// </summary>
		Permission _sharePermission;
        Permission _sendPermission;
        Permission _editPermission;
        Permission _viewPermission;
        Permission _processPermission;
        Permission _deletePermission;
        Permission _historyPermission;
        Permission _createReportPermission;
        Permission _importPermission;
        Permission _exportPermission;
        Permission _reportsPermission;
        string _importExportConfiguration;

		/// <summary>
		/// Starts a definition from scratch; the base is given the name "HubDef" and no sections
		/// exist yet.
		/// </summary>
		public HubDef()
			: base("HubDef")
		{
		}

		/// <summary>
		/// Wraps an existing property node, as HubDefCollection.createHubDef does for each stored
		/// hub; its sections are picked up by onPropertiesSet.
		/// </summary>
		public HubDef(PropertyCollection properties)
			: base(properties)
		{
		}

		public string Name()
		{
			return Properties.String(Names.Name);
		}

		/// <summary>
		/// Writes the value under the Name key and returns this, the pattern every scalar setter in
		/// this file follows.
		/// </summary>
		public HubDef Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

        /// <summary>
        /// Returns a nullable bool but passes false as the fallback, so an unset flag reads as
        /// false; the Log display flags below fall back to null instead.
        /// </summary>
        public bool? Disabled()
        {
            return Properties.BoolOrDefault(Names.Disabled, false);
        }

        public HubDef Disabled(bool disabled)
        {
            Properties.Bool(Names.Disabled, disabled);
            return this;
        }

		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public HubDef Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}

		public string EntityDef()
		{
			return Properties.String(Names.EntityDef);
		}

		public HubDef EntityDef(string entityDef)
		{
			Properties.String(Names.EntityDef, entityDef);
			return this;
		}

		/// <summary>
		/// The default step is kept only as a string; nothing here checks that it matches an entry
		/// in Steps.
		/// </summary>
		public string DefaultNewStep()
		{
			return Properties.String(Names.DefaultNewStep);
		}

		public HubDef DefaultNewStep(string step)
		{
			Properties.String(Names.DefaultNewStep, step);
			return this;
		}

        /// <summary>
        /// Ensures the Starts section exists before appending, so the first call creates both the
        /// wrapper and its child node and later calls reuse them.
        /// </summary>
        public HubDef Start(Start start)
        {
            createStarts();
            _starts.Add(start);
            return this;
        }

        /// <summary>
        /// Returns early once the wrapper exists, so repeated adds share a single node; otherwise
        /// asks Properties.New for a node under the Starts key and wraps it.
        /// </summary>
        void createStarts()
        {
            if (_starts != null) return;
            _starts = new StartCollection(Properties.New(Names.Starts));
        }

        /// <summary>
        /// Has no create step: Starts must already exist through an add, loaded properties or
        /// Prepare, otherwise _starts is null when Remove is called. Every Remove method in this
        /// file has the same precondition.
        /// </summary>
        public HubDef RemoveStart(Start start)
        {
            _starts.Remove(start);
            return this;
        }

        /// <summary>
        /// An absent section yields the shared empty sequence from OrderedHelper rather than a new
        /// collection, so nothing is written to the tree by reading.
        /// </summary>
        public IOrdered<Start> Starts()
        {
            return _starts ?? OrderedHelper<Start>.Empty;
        }

        public IOrdered<ItemBehavior> ItemBehaviors()
		{
			return _itemBehaviors ?? OrderedHelper<ItemBehavior>.Empty;
		}

		/// <summary>
		/// Same lazy pattern as Start; no duplicate check is made here, so the collection's Add
		/// decides what a repeated item does.
		/// </summary>
		public HubDef ItemBehavior(ItemBehavior itemBehavior)
		{
			createItemBehaviors();
			_itemBehaviors.Add(itemBehavior);
			return this;
		}

		void createItemBehaviors()
		{
			if (_itemBehaviors != null) return;
			_itemBehaviors = new ItemBehaviorCollection(Properties.New(Names.ItemBehaviors));
		}

        /// <summary>
        /// Appends an actor, creating the Actors section on first use.
        /// </summary>
        public HubDef Actor(Actor actor)
        {
            createActors();
            _actors.Add(actor);
            return this;
        }

        void createActors()
        {
            if (_actors != null) return;
            _actors = new ActorCollection(Properties.New(Names.Actors));
        }

        public HubDef RemoveActor(Actor actor)
        {
            _actors.Remove(actor);
            return this;
        }

        public IOrdered<Actor> Actors()
        {
            return _actors ?? OrderedHelper<Actor>.Empty;
        }

        /// <summary>
        /// Appends a step in call order; the ordered collection keeps that order for Steps().
        /// </summary>
        public HubDef Step(Step step)
		{
			createSteps();
			_steps.Add(step);
			return this;
		}

		void createSteps()
		{
			if (_steps != null) return;
			_steps = new StepCollection(Properties.New(Names.Steps));
		}

		public HubDef RemoveStep(Step step)
		{
			_steps.Remove(step);
			return this;
		}

		public IOrdered<Step> Steps()
		{
			return _steps ?? OrderedHelper<Step>.Empty;
		}

		/// <summary>
		/// Appends a view definition, creating the ViewDefs node on first use.
		/// </summary>
		public HubDef ViewDef(ViewDef viewDef)
		{
			createViewDefs();
			_viewDefs.Add(viewDef);
			return this;
		}

		void createViewDefs()
		{
			if (_viewDefs != null) return;
			_viewDefs = new ViewDefCollection(Properties.New(Names.ViewDefs));
		}

		public HubDef RemoveViewDef(ViewDef viewDef)
		{
			_viewDefs.Remove(viewDef);
			return this;
		}

		public IOrdered<ViewDef> ViewDefs()
		{
			return _viewDefs ?? OrderedHelper<ViewDef>.Empty;
		}

		/// <summary>
		/// Appends a MapDef, the named mapping set defined at the end of this file.
		/// </summary>
		public HubDef MapDef(MapDef mapDef)
		{
			createMapDefs();
			_mapDefs.Add(mapDef);
			return this;
		}

		void createMapDefs()
		{
			if (_mapDefs != null) return;
			_mapDefs = new MapDefCollection(Properties.New(Names.MapDefs));
		}

		public HubDef RemoveMapDef(MapDef mapDef)
		{
			_mapDefs.Remove(mapDef);
			return this;
		}

		public IOrdered<MapDef> MapDefs()
		{
			return _mapDefs ?? OrderedHelper<MapDef>.Empty;
		}

		/// <summary>
		/// Appends a query, creating the Queries node on first use.
		/// </summary>
		public HubDef Query(Query query)
		{
			createQueries();
			_queries.Add(query);
			return this;
		}

		void createQueries()
		{
			if (_queries != null) return;
			_queries = new QueryCollection(Properties.New(Names.Queries));
		}

		public HubDef RemoveQuery(Query query)
		{
			_queries.Remove(query);
			return this;
		}

		public IOrdered<Query> Queries()
		{
			return _queries ?? OrderedHelper<Query>.Empty;
		}

		/// <summary>
		/// Appends a portable view, creating the PortableViews node on first use.
		/// </summary>
		public HubDef PortableView(PortableView portableView)
		{
			createPortableViews();
			_portableViews.Add(portableView);
			return this;
		}

		void createPortableViews()
		{
			if (_portableViews != null) return;
			_portableViews = new PortableViewCollection(Properties.New(Names.PortableViews));
		}

		public HubDef RemovePortableView(PortableView portableView)
		{
			_portableViews.Remove(portableView);
			return this;
		}

		public IOrdered<PortableView> PortableViews()
		{
			return _portableViews ?? OrderedHelper<PortableView>.Empty;
		}

		/// <summary>
		/// Appends an event handler definition, creating the OnEvents node on first use.
		/// </summary>
		public HubDef OnEvent(OnEvent onEvent)
		{
			createOnEvents();
			_onEvents.Add(onEvent);
			return this;
		}

		void createOnEvents()
		{
			if (_onEvents != null) return;
			_onEvents = new OnEventCollection(Properties.New(Names.OnEvents));
		}

		public HubDef RemoveOnEvent(OnEvent onEvent)
		{
			_onEvents.Remove(onEvent);
			return this;
		}

		public IOrdered<OnEvent> OnEvents()
		{
			return _onEvents ?? OrderedHelper<OnEvent>.Empty;
		}

		/// <summary>
		/// Returns the field directly, so null means no LogDef was set or found in the loaded
		/// properties.
		/// </summary>
		public LogDef LogDef()
		{
			return _logDef;
		}

		/// <summary>
		/// Keeps field and tree in step by storing the LogDef's own Properties node under the
		/// LogDef key; passing null clears the field and writes null under that key.
		/// </summary>
		public HubDef LogDef(LogDef logDef)
		{
			_logDef = logDef;
			Properties.Properties(Names.LogDef, logDef == null ? null : logDef.Properties);
			return this;
		}

		/// <summary>
		/// Adds one Log view; unlike LogDef, which holds the field definitions, each Log carries
		/// its own fields, sorts and condition.
		/// </summary>
		public HubDef Log(Log log)
		{
			createLogs();
			_logs.Add(log);
			return this;
		}

		void createLogs()
		{
			if (_logs != null) return;
			_logs = new LogCollection(Properties.New(Names.Logs));
		}

		public HubDef RemoveLog(Log log)
		{
			_logs.Remove(log);
			return this;
		}

		public IOrdered<Log> Logs()
		{
			return _logs ?? OrderedHelper<Log>.Empty;
		}

		public Parenting Parenting()
		{
			return _parenting;
		}

		/// <summary>
		/// Same field-and-node pattern as LogDef; null clears both.
		/// </summary>
		public HubDef Parenting(Parenting parenting)
		{
			_parenting = parenting;
			Properties.Properties(Names.Parenting, parenting == null ? null : parenting.Properties);
			return this;
		}

		public ChildInsert ChildInsert()
		{
			return _childInsert;
		}

		/// <summary>
		/// Same field-and-node pattern as LogDef; null clears both.
		/// </summary>
		public HubDef ChildInsert(ChildInsert childInsert)
		{
			_childInsert = childInsert;
			Properties.Properties(Names.ChildInsert, childInsert == null ? null : childInsert.Properties);
			return this;
		}

        /// <summary>
        /// Read and written straight from the property tree under its key; no field caches the
        /// value.
        /// </summary>
        public string ImportExportConfiguration()
        {
            return Properties.String(Names.ImportExportConfiguration);
        }

        public HubDef ImportExportConfiguration(string importExportConfiguration)
        {
            Properties.String(Names.ImportExportConfiguration, importExportConfiguration);
            return this;
        }

        /// <summary>
        /// Stored as a plain string under SendSubject, beside the Send object's node rather than
        /// inside it.
        /// </summary>
        public string SendSubject()
        {
            return Properties.String(Names.SendSubject);
        }

        public HubDef SendSubject(string subject)
        {
            Properties.String(Names.SendSubject, subject);
            return this;
        }

        /// <summary>
        /// Each permission getter returns its field, which stays null until the setter runs or
        /// onPropertiesSet finds a node under the matching key.
        /// </summary>
        public Permission SharePermission()
        {
            return _sharePermission;
        }

        public Permission SendPermission()
        {
            return _sendPermission;
        }

        public Permission EditPermission()
        {
            return _editPermission;
        }

        public Permission ViewPermission()
        {
            return _viewPermission;
        }

        public Permission ProcessPermission()
        {
            return _processPermission;
        }

        public Permission DeletePermission()
        {
            return _deletePermission;
        }

        public Permission HistoryPermission()
        {
            return _historyPermission;
        }

        public Permission CreateReportPermission()
        {
            return _createReportPermission;
        }

        public Permission ImportPermission()
        {
            return _importPermission;
        }

        public Permission ExportPermission()
        {
            return _exportPermission;
        }

        public Permission ReportsPermission()
        {
            return _reportsPermission;
        }

        /// <summary>
        /// Each permission setter replaces the field and the child node under its own key together;
        /// null clears the field and writes null under the key. Permissions are independent, so
        /// setting one leaves the others as they are.
        /// </summary>
        public HubDef SharePermission(Permission sharePermission)
        {
            _sharePermission = sharePermission;
            Properties.Properties(Names.SharePermission, sharePermission == null ? null : sharePermission.Properties);
            return this;
        }

        public HubDef SendPermission(Permission sendPermission)
        {
            _sendPermission = sendPermission;
            Properties.Properties(Names.SendPermission, sendPermission == null ? null : sendPermission.Properties);
            return this;
        }

        public HubDef EditPermission(Permission editPermission)
        {
            _editPermission = editPermission;
            Properties.Properties(Names.EditPermission, editPermission == null ? null : editPermission.Properties);
            return this;
        }

        public HubDef ViewPermission(Permission viewPermission)
        {
            _viewPermission = viewPermission;
            Properties.Properties(Names.ViewPermission, viewPermission == null ? null : viewPermission.Properties);
            return this;
        }

        public HubDef ProcessPermission(Permission processPermission)
        {
            _processPermission = processPermission;
            Properties.Properties(Names.ProcessPermission, processPermission == null ? null : processPermission.Properties);
            return this;
        }

        public HubDef DeletePermission(Permission deletePermission)
        {
            _deletePermission = deletePermission;
            Properties.Properties(Names.DeletePermission, deletePermission == null ? null : deletePermission.Properties);
            return this;
        }

        public HubDef HistoryPermission(Permission historyPermission)
        {
            _historyPermission = historyPermission;
            Properties.Properties(Names.HistoryPermission, historyPermission == null ? null : historyPermission.Properties);
            return this;
        }

        public HubDef CreateReportPermission(Permission createReportPermission)
        {
            _createReportPermission = createReportPermission;
            Properties.Properties(Names.CreateReportPermission, createReportPermission == null ? null : createReportPermission.Properties);
            return this;
        }

        public HubDef ImportPermission(Permission importPermission)
        {
            _importPermission = importPermission;
            Properties.Properties(Names.ImportPermission, importPermission == null ? null : importPermission.Properties);
            return this;
        }

        public HubDef ExportPermission(Permission exportPermission)
        {
            _exportPermission = exportPermission;
            Properties.Properties(Names.ExportPermission, exportPermission == null ? null : exportPermission.Properties);
            return this;
        }

        public HubDef ReportsPermission(Permission reportsPermission)
        {
            _reportsPermission = reportsPermission;
            Properties.Properties(Names.ReportsPermission, reportsPermission == null ? null : reportsPermission.Properties);
            return this;
        }

        public HubDef LogAction(LogAction logAction)
		{
			createLogActions();
			_logActions.Add(logAction);
			return this;
		}

		/// <summary>
		/// The literal "LogActions" equals Names.LogActions, the key onPropertiesSet reads, so a
		/// section built here is found again after reload; the two must stay equal.
		/// </summary>
		void createLogActions()
		{
			if (_logActions != null) return;
			_logActions = new LogActionCollection(Properties.New("LogActions"));
		}

		public HubDef RemoveLogAction(LogAction logAction)
		{
			_logActions.Remove(logAction);
			return this;
		}

		public IOrdered<LogAction> LogActions()
		{
			return _logActions ?? OrderedHelper<LogAction>.Empty;
		}

		public HubDef Form(Form form)
		{
			createForms();
			_forms.Add(form);
			return this;
		}

		void createForms()
		{
			if (_forms != null) return;
			// The literal "Forms" equals Names.Forms, which onPropertiesSet reads back.
			_forms = new FormCollection(Properties.New("Forms"));
		}

		public HubDef RemoveForm(Form form)
		{
			_forms.Remove(form);
			return this;
		}

		public IOrdered<Form> Forms()
		{
			return _forms ?? OrderedHelper<Form>.Empty;
		}

		public Send Send()
		{
			return _send;
		}

		public HubDef Send(Send send)
		{
			_send = send;
			// The literal "Send" equals Names.Send, the key onPropertiesSet uses to rebuild _send.
			Properties.Properties("Send", send == null ? null : send.Properties);
			return this;
		}

		/// <summary>
		/// Rewraps each child node present in Properties into its typed field: a present key gets a
		/// new wrapper over that node, while a missing key leaves the field as it was. For example,
		/// a tree holding only Steps and ViewPermission sets _steps and _viewPermission and leaves
		/// every other field untouched.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			PropertyCollection startsProperties = Properties.Properties(Names.Starts);
			if (startsProperties != null) _starts = new StartCollection(startsProperties);

			PropertyCollection actorsProperties = Properties.Properties(Names.Actors);
			if (actorsProperties != null) _actors = new ActorCollection(actorsProperties);

			PropertyCollection stepProperties = Properties.Properties(Names.Steps);
			if (stepProperties != null) _steps = new StepCollection(stepProperties);

			PropertyCollection viewDefProperties = Properties.Properties(Names.ViewDefs);
			if (viewDefProperties != null) _viewDefs = new ViewDefCollection(viewDefProperties);

			PropertyCollection queryProperties = Properties.Properties(Names.Queries);
			if (queryProperties != null) _queries = new QueryCollection(queryProperties);

			PropertyCollection mapDefProperties = Properties.Properties(Names.MapDefs);
			if (mapDefProperties != null) _mapDefs = new MapDefCollection(mapDefProperties);

			PropertyCollection portableViewProperties = Properties.Properties(Names.PortableViews);
			if (portableViewProperties != null) _portableViews = new PortableViewCollection(portableViewProperties);

			PropertyCollection onEventProperties = Properties.Properties(Names.OnEvents);
			if (onEventProperties != null) _onEvents = new OnEventCollection(onEventProperties);

			PropertyCollection logDefProperties = Properties.Properties(Names.LogDef);
			if (logDefProperties != null) _logDef = new LogDef(logDefProperties);

			PropertyCollection logsProperties = Properties.Properties(Names.Logs);
			if (logsProperties != null) _logs = new LogCollection(logsProperties);

			PropertyCollection parentingProperties = Properties.Properties(Names.Parenting);
			if (parentingProperties != null) _parenting = new Parenting(parentingProperties);

			PropertyCollection childInsertProperties = Properties.Properties(Names.ChildInsert);
			if (childInsertProperties != null) _childInsert = new ChildInsert(childInsertProperties);

			PropertyCollection itemBehaviorsProperties = Properties.Properties(Names.ItemBehaviors);
			if (itemBehaviorsProperties != null) _itemBehaviors = new ItemBehaviorCollection(itemBehaviorsProperties);

            // Permissions are read one per key, each wrapped in its own Permission over the stored
            // node.
            PropertyCollection sharePermissionProperties = Properties.Properties(Names.SharePermission);
            if (sharePermissionProperties != null) _sharePermission = new Permission(sharePermissionProperties);

            PropertyCollection sendPermissionProperties = Properties.Properties(Names.SendPermission);
            if (sendPermissionProperties != null) _sendPermission = new Permission(sendPermissionProperties);

            PropertyCollection editPermissionProperties = Properties.Properties(Names.EditPermission);
            if (editPermissionProperties != null) _editPermission = new Permission(editPermissionProperties);

            PropertyCollection viewPermissionProperties = Properties.Properties(Names.ViewPermission);
            if (viewPermissionProperties != null) _viewPermission = new Permission(viewPermissionProperties);

            PropertyCollection processPermissionProperties = Properties.Properties(Names.ProcessPermission);
            if (processPermissionProperties != null) _processPermission = new Permission(processPermissionProperties);

            PropertyCollection deletePermissionProperties = Properties.Properties(Names.DeletePermission);
            if (deletePermissionProperties != null) _deletePermission = new Permission(deletePermissionProperties);

            PropertyCollection historyPermissionProperties = Properties.Properties(Names.HistoryPermission);
            if (historyPermissionProperties != null) _historyPermission = new Permission(historyPermissionProperties);

            PropertyCollection createReportPermissionProperties = Properties.Properties(Names.CreateReportPermission);
            if (createReportPermissionProperties != null) _createReportPermission = new Permission(createReportPermissionProperties);

            PropertyCollection importPermissionProperties = Properties.Properties(Names.ImportPermission);
            if (importPermissionProperties != null) _importPermission = new Permission(importPermissionProperties);

            PropertyCollection exportPermissionProperties = Properties.Properties(Names.ExportPermission);
            if (exportPermissionProperties != null) _exportPermission = new Permission(exportPermissionProperties);

            PropertyCollection reportsPermissionProperties = Properties.Properties(Names.ReportsPermission);
            if (reportsPermissionProperties != null) _reportsPermission = new Permission(reportsPermissionProperties);

			PropertyCollection logActionProperties = Properties.Properties(Names.LogActions);
			if (logActionProperties != null) _logActions = new LogActionCollection(logActionProperties);

			PropertyCollection formProperties = Properties.Properties(Names.Forms);
			if (formProperties != null) _forms = new FormCollection(formProperties);

			PropertyCollection sendProperties = Properties.Properties(Names.Send);
			if (sendProperties != null) _send = new Send(sendProperties);
		}

		/// <summary>
		/// Creates all twelve list sections up front, so each list has a node in the tree and every
		/// Remove method has a collection to act on. LogDef, Parenting, ChildInsert, Send and the
		/// permissions are not created here and stay null until set or loaded.
		/// </summary>
		void IBuild.Prepare()
		{
			createActors();
			createForms();
			createItemBehaviors();
			createLogActions();
			createLogs();
			createMapDefs();
			createOnEvents();
			createPortableViews();
			createQueries();
			createStarts();
			createSteps();
			createViewDefs();
		}

		/// <summary>
		/// Keys of the property tree; the accessors and onPropertiesSet go through the same
		/// constants, so changing a value changes where data is both stored and looked up.
		/// </summary>
		static class Names
		{
			public const string Name = "Name";
			public const string Label = "Label";
			public const string HubDef = "HubDef";
			public const string Starts = "Starts";
            public const string Actors = "Actors";
			public const string Disabled = "Disabled";
			public const string Steps = "Steps";
			public const string ViewDefs = "ViewDefs";
			public const string EntityDef = "EntityDef";
			public const string DefaultNewStep = "DefaultNewStep";
			public const string Queries = "Queries";
			public const string MapDefs = "MapDefs";
			public const string PortableViews = "PortableViews";
			public const string OnEvents = "OnEvents";
			public const string LogDef = "LogDef";
			public const string Logs = "Logs";
			public const string Parenting = "Parenting";
			public const string ChildInsert = "ChildInsert";
			public const string ItemBehaviors = "ItemBehaviors";
            public const string SendSubject = "SendSubject";
			public const string LogActions = "LogActions";
			public const string Forms = "Forms";
			public const string Send = "Send";
            public const string SharePermission = "SharePermission";
            public const string SendPermission = "SendPermission";
            public const string EditPermission = "EditPermission";
            public const string ViewPermission = "ViewPermission";
            public const string ProcessPermission = "ProcessPermission";
            public const string DeletePermission = "DeletePermission";
            public const string HistoryPermission = "HistoryPermission";
            public const string CreateReportPermission = "CreateReportPermission";
            public const string ImportPermission = "ImportPermission";
            public const string ExportPermission = "ExportPermission";
            public const string ReportsPermission = "ReportsPermission";
            public const string ImportExportConfiguration = "ImportExportConfiguration";
        }
	}

	/// <summary>
	/// Ordered list of HubDef objects backed by properties; the base receives createHubDef as the
	/// factory that turns each child node into a HubDef.
	/// </summary>
	public class HubDefCollection : PropertiedCollection<HubDef>
	{
		/// <summary>
		/// Starts a new list under the given collection name.
		/// </summary>
		public HubDefCollection(string collectionName)
			: base(collectionName, createHubDef)
		{
		}

		/// <summary>
		/// Wraps an existing list node; each entry becomes a HubDef through createHubDef.
		/// </summary>
		public HubDefCollection(PropertyCollection properties)
			: base(properties, createHubDef)
		{
		}

		/// <summary>
		/// Static so it can be passed from the constructor initializers, where instance members are
		/// not available; internal so other code in the assembly can build a HubDef the same way.
		/// </summary>
		internal static HubDef createHubDef(PropertyCollection properties)
		{
			return new HubDef(properties);
		}

	}

	/// <summary>
	/// One log view of a hub: a label, four optional display flags, an ordered field list, a sort
	/// order and a single condition, all stored in its own property node.
	/// </summary>
	public class Log : Propertied, IBuild
	{
		FieldCollection _fields;
		SortCollection _sorts;
		/// <summary>
		/// Holds the condition as a collection; when set through Condition it contains at most one
		/// entry.
		/// </summary>
		ConditionCollection _conditions;

		public string Label()
		{
			return Properties.String(Names.Label);
		}

		public Log Label(string label)
		{
			Properties.String(Names.Label, label);
			return this;
		}

		/// <summary>
		/// Falls back to null, so the flag has three states: true, false or not set; the setter
		/// passes null through to Properties.Bool as well. The other three display flags work the
		/// same way.
		/// </summary>
		public bool? ShowPrinting()
		{
			return Properties.BoolOrDefault(Names.ShowPrinting, default(bool?));
		}

		public Log ShowPrinting(bool? show)
		{
			Properties.Bool(Names.ShowPrinting, show);
			return this;
		}

		public bool? ShowCharting()
		{
			return Properties.BoolOrDefault(Names.ShowCharting, default(bool?));
		}

		public Log ShowCharting(bool? show)
		{
			Properties.Bool(Names.ShowCharting, show);
			return this;
		}

		public bool? ShowSearch()
		{
			return Properties.BoolOrDefault(Names.ShowSearch, default(bool?));
		}

		public Log ShowSearch(bool? show)
		{
			Properties.Bool(Names.ShowSearch, show);
			return this;
		}

		public bool? ShowSettingsConfig()
		{
			return Properties.BoolOrDefault(Names.ShowSettingsConfig, default(bool?));
		}

		public Log ShowSettingsConfig(bool? show)
		{
			Properties.Bool(Names.ShowSettingsConfig, show);
			return this;
		}

		/// <summary>
		/// Returns the shared empty sequence while no Sorts node was loaded and Prepare has not
		/// run.
		/// </summary>
		public IOrdered<Sort> Sorts()
		{
			return _sorts ?? OrderedHelper<Sort>.Empty;
		}

		/// <summary>
		/// Called only from Prepare in this class; sorts otherwise come from loaded properties.
		/// </summary>
		void createSorts()
		{
			if (_sorts != null) return;
			_sorts = new SortCollection(Properties.New(Names.Sorts));
		}

		/// <summary>
		/// Reads the field once into a local and returns its first entry or null; if a loaded
		/// collection holds several conditions, only the first is returned.
		/// </summary>
		public Condition Condition()
		{
			var c = _conditions;
			return c == null ? null : c.FirstOrDefault();
		}

		public Log Condition(Condition condition)
		{
			setCondition(condition);
			return this;
		}

		/// <summary>
		/// Replaces rather than appends: the first call creates the node under the Condition key,
		/// later calls clear the existing collection. Example: Condition(a) then Condition(b)
		/// leaves [b]; Condition(null) leaves an empty collection, so Condition() returns null
		/// while the node stays in the tree.
		/// </summary>
		void setCondition(Condition condition)
		{
			if (_conditions == null) _conditions = new ConditionCollection(Properties.New(Names.Condition));
			else _conditions.Clear();
			if (condition != null) _conditions.Add(condition);
		}

		/// <summary>
		/// Appends a field, creating the Fields section on first use.
		/// </summary>
		public Log Field(Field field)
		{
			createFields();
			_fields.Add(field);
			return this;
		}

		void createFields()
		{
			if (_fields != null) return;
			_fields = new FieldCollection(Properties.New(Names.Fields));
		}

		/// <summary>
		/// Requires that Fields exists through an add, loaded properties or Prepare, otherwise
		/// _fields is null.
		/// </summary>
		public Log RemoveField(Field field)
		{
			_fields.Remove(field);
			return this;
		}

		public IOrdered<Field> Fields()
		{
			return _fields ?? OrderedHelper<Field>.Empty;
		}

		/// <summary>
		/// Starts a log from scratch; the base is given the name "Log".
		/// </summary>
		public Log()
			: base(Names.Log)
		{
		}

		/// <summary>
		/// Wraps an existing node, as LogCollection does for each stored log.
		/// </summary>
		public Log(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Rewraps the Sorts, Condition and Fields nodes when present; missing ones leave their
		/// fields unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			PropertyCollection sortProperties = Properties.Properties(Names.Sorts);
			if (sortProperties != null) _sorts = new SortCollection(sortProperties);

			PropertyCollection conditionProperties = Properties.Properties(Names.Condition);
			if (conditionProperties != null) _conditions = new ConditionCollection(conditionProperties);

			PropertyCollection fieldProperties = Properties.Properties(Names.Fields);
			if (fieldProperties != null) _fields = new FieldCollection(fieldProperties);
		}

		/// <summary>
		/// Creates the field and sort sections but not the condition, which setCondition creates on
		/// demand.
		/// </summary>
		void IBuild.Prepare()
		{
			createFields();
			createSorts();
		}

		static class Names
		{
			public const string Log = "Log";
			public const string Condition = "Condition";
			public const string Sorts = "Sorts";
			public const string Fields = "Fields";
			public const string Label = "Label";
			public const string ShowPrinting = "ShowPrinting";
			public const string ShowCharting = "ShowCharting";
			public const string ShowSearch = "ShowSearch";
			public const string ShowSettingsConfig = "ShowSettingsConfig";
		}
	}

	/// <summary>
	/// Ordered list of Log objects; the private static createLog is the factory the base uses to
	/// wrap each child node.
	/// </summary>
	public class LogCollection : PropertiedCollection<Log>
	{
		public LogCollection(string name)
			: base(name, createLog)
		{
		}

		public LogCollection(PropertyCollection properties)
			: base(properties, createLog)
		{
		}

		static Log createLog(PropertyCollection properties)
		{
			return new Log(properties);
		}
	}

	/// <summary>
	/// Holds the field definitions for a hub's log in a single FieldDefs section; HubDef stores it
	/// under its LogDef key.
	/// </summary>
	public class LogDef : Propertied, IBuild
	{
		FieldDefCollection _fieldDefs;

		/// <summary>
		/// Appends a field definition, creating the FieldDefs node on first use.
		/// </summary>
		public LogDef FieldDef(FieldDef fieldDef)
		{
			createFieldDefs();
			_fieldDefs.Add(fieldDef);
			return this;
		}

		void createFieldDefs()
		{
			if (_fieldDefs != null) return;
			_fieldDefs = new FieldDefCollection(Properties.New(Names.FieldDefs));
		}

		/// <summary>
		/// Requires that FieldDefs exists through an add, loaded properties or Prepare, otherwise
		/// _fieldDefs is null.
		/// </summary>
		public LogDef RemoveFieldDef(FieldDef fieldDef)
		{
			_fieldDefs.Remove(fieldDef);
			return this;
		}

		public IOrdered<FieldDef> FieldDefs()
		{
			return _fieldDefs ?? OrderedHelper<FieldDef>.Empty;
		}

		public LogDef()
			: base(Names.LogDef)
		{
		}

		public LogDef(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Rewraps the FieldDefs node when present; a missing node leaves the field unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			PropertyCollection fieldDefsProperties = Properties.Properties(Names.FieldDefs);
			if (fieldDefsProperties != null) _fieldDefs = new FieldDefCollection(fieldDefsProperties);
		}

		/// <summary>
		/// Creates the FieldDefs section so it exists in the tree even when empty.
		/// </summary>
		void IBuild.Prepare()
		{
			createFieldDefs();
		}

		static class Names
		{
			public const string LogDef = "LogDef";
			public const string FieldDefs = "FieldDefs";
		}
	}

	/// <summary>
	/// A named, ordered set of Mapping entries; HubDef lists these under its MapDefs key.
	/// </summary>
	public class MapDef : Propertied, IBuild
	{
		MappingCollection _mappings;

		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public MapDef Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		/// <summary>
		/// Appends a mapping, creating the Mappings node on first use.
		/// </summary>
		public MapDef Mapping(Mapping mapping)
		{
			createMappings();
			_mappings.Add(mapping);
			return this;
		}

		void createMappings()
		{
			if (_mappings != null) return;
			_mappings = new MappingCollection(Properties.New(Names.Mappings));
		}

		/// <summary>
		/// Requires that Mappings exists through an add, loaded properties or Prepare, otherwise
		/// _mappings is null.
		/// </summary>
		public MapDef RemoveMapping(Mapping mapping)
		{
			_mappings.Remove(mapping);
			return this;
		}

		public IOrdered<Mapping> Mappings()
		{
			return _mappings ?? OrderedHelper<Mapping>.Empty;
		}

		public MapDef()
			: base(Names.MapDef)
		{
		}

		public MapDef(PropertyCollection properties)
			: base(properties)
		{
		}

		/// <summary>
		/// Rewraps the Mappings node when present; a missing node leaves the field unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			PropertyCollection mappingsProperties = Properties.Properties(Names.Mappings);
			if (mappingsProperties != null) _mappings = new MappingCollection(mappingsProperties);
		}

		/// <summary>
		/// Creates the Mappings section so it exists in the tree even when empty.
		/// </summary>
		void IBuild.Prepare()
		{
			createMappings();
		}

		/// <summary>
		/// Keys used by MapDef both for writing and for reading back in onPropertiesSet.
		/// </summary>
		static class Names
		{
			public const string MapDef = "MapDef";
			public const string Mappings = "Mappings";
			public const string Name = "Name";
		}
	}
}
