/*
 * Converts UI control definitions between XML elements and Control objects, in both directions.
 * CreateFromXml copies a control element's attributes into scalar properties. It passes each known
 * child element (permissions, actions, validations, events, conditions, settings, parameters,
 * hooks, behaviors) to a matching helper loader, and recurses for Header and nested Controls.
 * CreateXml walks the same properties back out under largely the same attribute and element names,
 * and recurses the same way. The helper loaders are static and built once, so every ControlLoader
 * instance shares them; the two list methods map the single-control methods over the children of a
 * Controls element.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.hook;
using alnevan.galnelio.hook.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.ui.behavior;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.ui.loader
{
    using entity;
    public class ControlLoader
    {
        /// <summary>
        /// Helper loaders for each kind of nested definition. They are static readonly, so they are
        /// created once by the static constructor and shared by every ControlLoader instance.
        /// </summary>
        private static readonly ControlSettingsLoader _controlSettingsLoader;
        private static readonly ParameterCollectionLoader _parameterCollectionLoader;
        private static readonly ScriptSettingsLoader _scriptSettingsLoader;
        private static readonly ConditionalLoader _conditionalLoader;
        private static readonly PositionLoader _positionLoader;
        /// <summary>
        /// Used only when reading Style and HeaderStyle; CreateXml writes those through the
        /// separate _styleLoader instance of the same type.
        /// </summary>
        private static readonly StyleLoader _controlStyleLoader;
        private static readonly EventLoader _eventLoader;
        /// <summary>
        /// The ValidationLoader, used for the Validations element both when reading and when
        /// writing.
        /// </summary>
        private static readonly ValidationLoader _loader;
        private static readonly PermissionLoader _permissionLoader;
        private static readonly MenuLoader _menuLoader;
        private static readonly ActionLoader _actionLoader;
        private static readonly LoadActionsLoader _loadActionsLoader;
        /// <summary>
        /// Used only by CreateXml for Style and HeaderStyle output.
        /// </summary>
        private static readonly StyleLoader _styleLoader;
        /// <summary>
        /// Used only when writing SelectActions; CreateFromXml builds its own SelectActionLoader
        /// for reading them.
        /// </summary>
        private static readonly SelectActionLoader _selectActionLoader;
        private static readonly HostHookLoader _hostHookLoader;
        /// <summary>
        /// Reads and writes the CultureTemplates child element as a list.
        /// </summary>
        private static readonly CultureTemplateLoader _culturedControlsLoader;

        /// <summary>
        /// Runs once, before the first use of ControlLoader. If any helper constructor throws here,
        /// the type fails to initialize and every later use of ControlLoader raises
        /// TypeInitializationException.
        /// </summary>
        static ControlLoader()
        {
            _controlSettingsLoader = new ControlSettingsLoader();
            _parameterCollectionLoader = new ParameterCollectionLoader();
            _scriptSettingsLoader = new ScriptSettingsLoader();
            _conditionalLoader = new ConditionalLoader();
            _positionLoader = new PositionLoader();
            _controlStyleLoader = new StyleLoader();
            _eventLoader = new EventLoader();
            _loader = new ValidationLoader();
            _permissionLoader = new PermissionLoader();
            _menuLoader = new MenuLoader();
            _actionLoader = new ActionLoader();
            _loadActionsLoader = new LoadActionsLoader();
            _styleLoader = new StyleLoader();
            _selectActionLoader = new SelectActionLoader();
            _hostHookLoader = new HostHookLoader();
            _culturedControlsLoader = new CultureTemplateLoader();
        }

        /// <summary>
        /// Builds a Control from one element and everything beneath it. The element's own name is
        /// never checked, which lets the same method parse a Header element. Child elements are
        /// found by name with Element, so their order in the XML does not matter. When a name is
        /// repeated, only the first match is used. controlXml must not be null, since the child
        /// lookups below dereference it.
        /// </summary>
        public Control CreateFromXml(XElement controlXml)
        {
            // Type is set in the initializer. Id is not created here: the following lines rely on
            // the new Control already holding an Id object.
            var control = new Control
                        {
                            Type = controlXml.GetString("Type"),
                        };

            control.Id.Name = controlXml.GetString("Name");
            control.Id.Description = controlXml.GetString("Description");
            control.Id.Label = controlXml.GetString("Label");
            control.Position = _positionLoader.CreateFromParentXml(controlXml);
            control.Style = _controlStyleLoader.CreateFromParentXml(controlXml, "Style");
            control.HeaderStyle = _controlStyleLoader.CreateFromParentXml(controlXml, "HeaderStyle");
            // Flag attributes fall back to BooleanType.Default rather than False, so a missing
            // attribute stays distinguishable from an explicit False.
            control.HideHeader = controlXml.GetEnum("HideHeader", BooleanType.Default);
            // The attribute is spelled IsCollapsable while the property is IsCollapsible;
            // CreateXml writes the same spelling, so both places must change together.
            control.IsCollapsible = controlXml.GetEnum("IsCollapsable", BooleanType.Default);
            control.IsMultiLine = controlXml.GetEnum("IsMultiLine", BooleanType.Default);
            // An empty or unparsable FieldType gives FieldControlType.None; CreateXml passes
            // "None" as the matching fallback when writing.
            control.FieldType = EnumHelper<FieldControlType>.Parse(controlXml.GetString("FieldType"), FieldControlType.None);
            control.Value = controlXml.GetString("Value");
            control.AutomationId = controlXml.GetString("AutomationId");
            control.DataTag = controlXml.GetString("DataTag");
            control.DataSource = controlXml.GetString("DataSource");
            control.DataSourceField = controlXml.GetString("DataSourceField");
            control.DataSourceSortField = controlXml.GetString("DataSourceSortField");
            control.Path = controlXml.GetString("Path");
            control.DomainKey = controlXml.GetString("DomainKey");
            control.DomainShareId = controlXml.GetString("DomainShareId");
            control.DomainPartitionId = controlXml.GetString("DomainPartitionId");
            control.Format = controlXml.GetString("Format");
            // MaxLength is read as a long and MaxDecimalPlaces as an int; CreateXml writes both
            // with 0 as the value that matches an absent attribute.
            control.MaxLength = controlXml.GetLong("MaxLength");
            control.MaxDecimalPlaces = controlXml.GetInt("MaxDecimalPlaces");
            control.MaxWidth = controlXml.GetLong("MaxWidth") != 0 ? controlXml.GetLong("MaxWidth") : 0;
            control.MaxHeight = controlXml.GetLong("MaxHeight") != 0 ? controlXml.GetLong("MaxHeight") : 0;
            control.MinWidth = controlXml.GetLong("MinWidth") != 0 ? controlXml.GetLong("MinWidth") : 0;
            control.MinHeight = controlXml.GetLong("MinHeight") != 0 ? controlXml.GetLong("MinHeight") : 0;
            control.IsActionable = controlXml.GetEnum("IsActionable", BooleanType.Default);
            control.IsEditable = controlXml.GetEnum("IsEditable", BooleanType.Default);
            control.ItemsDataSource = controlXml.GetString("ItemsDataSource");
            control.ItemsDataSourceField = controlXml.GetString("ItemsDataSourceField");
            control.ItemsDataSource = controlXml.GetString("ItemsDataSource");
            control.LookupDataSource = controlXml.GetString("LookupDataSource");
            control.LookupParent = controlXml.GetString("LookupParent");
            control.LabelSuffixDataSource = controlXml.GetString("LabelSuffixDataSource");
            control.LabelSuffixDataSourceField = controlXml.GetString("LabelSuffixDataSourceField");
            control.LabelSuffixFormat = controlXml.GetString("LabelSuffixFormat");
            control.HoverText = controlXml.GetString("HoverText");
            control.IsDraggable = controlXml.GetEnum("IsDraggable", BooleanType.Default);
            control.IsEnabled = controlXml.GetEnum("IsEnabled", BooleanType.Default);
            control.IsCollapsed = controlXml.GetEnum("IsCollapsed", BooleanType.Default);
            // Unlike the other flags, IsTabStop falls back to False. Example: IsTabStop="True"
            // with TabIndex="3" gives TabIndex 3. If IsTabStop is absent, it is False and any
            // TabIndex attribute is ignored, so TabIndex keeps whatever value Control starts with.
            control.IsTabStop = controlXml.GetEnum("IsTabStop", BooleanType.False);
            if (control.IsTabStop == BooleanType.True)
            {
                control.TabIndex = controlXml.GetInt("TabIndex");
            }
            // These properties carry a Name suffix that the attribute names lack (DataView,
            // GroupByControl, SearchControl, ExportDataSource); CreateXml writes the short
            // attribute names back.
            control.DataViewName = controlXml.GetString("DataView");
            control.GroupByControlName = controlXml.GetString("GroupByControl");
            control.SearchControlName = controlXml.GetString("SearchControl");
            control.SelectMode = controlXml.GetString("SelectMode");
            control.ExportDataSourceName = controlXml.GetString("ExportDataSource");
            control.FilterControlName = controlXml.GetString("FilterControlName");
            control.FilterInvalidAttribute = controlXml.GetString("FilterInvalidAttribute");
            control.AddText = controlXml.GetString("AddText");
            control.AutoSave = controlXml.GetEnum("AutoSave", BooleanType.Default);
            control.CustomDisplayLabel = controlXml.GetString("CustomDisplayLabel");
            control.CustomReturnAttribute = controlXml.GetString("CustomReturnAttribute");
            control.EntityDef = controlXml.GetString("EntityDef");
            control.FileType = controlXml.GetString("FileType");
            control.IsDefault = controlXml.GetEnum("IsDefault", BooleanType.Default);
            control.IsRequired = controlXml.GetEnum("IsRequired", BooleanType.Default);
            control.ValidateUnresolvedAsEmail = controlXml.GetEnum("ValidateUnresolvedAsEmail", BooleanType.Default);
            control.LookupDataSourceParams = controlXml.GetString("LookupDataSourceParams");
            control.RadioGroupName = controlXml.GetString("RadioGroupName");
            control.ImageSourceUri = controlXml.GetString("ImageSourceUri");
            control.Image = controlXml.GetString("Image");
            control.BaseUrl = controlXml.GetString("BaseUrl");
            control.AlternateRowColor = controlXml.GetString("AlternateRowColor");
            // Scroll falls back to ScrollType.None when absent or not parsable.
            control.Scroll = EnumHelper<ScrollType>.Parse(controlXml.GetString("Scroll"), ScrollType.None);
            control.ShowGridLines = controlXml.GetEnum("ShowGridLines", BooleanType.Default);
            control.ShowDataSourceDirtyMessage = controlXml.GetEnum("ShowDataSourceDirtyMessage", BooleanType.Default);
            control.DataSourceDirtyMessage = controlXml.GetString("DataSourceDirtyMessage");
            control.Format = controlXml.GetString("Format");
            control.ViewName = controlXml.GetString("ViewName");
            control.ViewLabel = controlXml.GetString("ViewLabel");
            // ViewType falls back to Dynamic, not to a None value.
            control.ViewType = EnumHelper<ViewType>.Parse(controlXml.GetString("ViewType"), ViewType.Dynamic);
            control.ViewClass = controlXml.GetString("ViewClass");
            // The attribute ModelClass fills ViewModelClass, and CreateXml writes it back as
            // ModelClass.
            control.ViewModelClass = controlXml.GetString("ModelClass");
            control.Behavior = controlXml.GetString("Behavior");
            control.Order = controlXml.GetInt("Order");
            control.IsVisible = controlXml.GetEnum("IsVisible", BooleanType.Default);
            control.HeaderLabel = controlXml.GetString("HeaderLabel");
            // StretchColumnNumber and Lines fall back to 1 rather than 0; CreateXml passes 1 as
            // the matching value.
            control.StretchColumnNumber = controlXml.GetLong("StretchColumnNumber", 1);
            control.Lines = controlXml.GetLong("Lines", 1);
            control.LabelWidth = controlXml.GetDouble("LabelWidth");
            // The attribute Sortable maps to the IsSortable property.
            control.IsSortable = controlXml.GetEnum("Sortable", BooleanType.Default);
            // Cardinality falls back to OneToOne, the same value CreateXml passes when writing.
            control.Cardinality = EnumHelper<Cardinality>.Parse(controlXml.GetString("Cardinality"), Cardinality.OneToOne);
            // The same PermissionLoader reads three separately named child elements, one per
            // permission role.
            control.Permission = _permissionLoader.CreateFromParentXml(controlXml, "Permission");
            control.ViewPermission = _permissionLoader.CreateFromParentXml(controlXml, "ViewPermission");
            control.EditPermission = _permissionLoader.CreateFromParentXml(controlXml, "EditPermission");
            control.DisplayHint = EnumHelper<DisplayHintType>.Parse(controlXml.GetString("DisplayHint"), DisplayHintType.Default);
            control.Menu = _menuLoader.CreateFromParentXml(controlXml, "Menu");

            // LoadActions is assigned only when its element exists, so otherwise the property
            // keeps the value Control starts with.
            var loadActions = controlXml.Element("LoadActions");
            if (loadActions != null)
                control.LoadActions = _loadActionsLoader.CreateFromXml(loadActions);

            // Each single-action property comes from its own named child element. This is separate
            // from the Actions list below, which wraps Action children in an Actions element.
            control.Action = _actionLoader.CreateFromParentXml(controlXml, "Action");
            control.SortAction = _actionLoader.CreateFromParentXml(controlXml, "SortAction");
            control.CellChangedAction = _actionLoader.CreateFromParentXml(controlXml, "CellChangedAction");
            control.SelectAction = _actionLoader.CreateFromParentXml(controlXml, "SelectAction");
            control.DoubleClickAction = _actionLoader.CreateFromParentXml(controlXml, "DoubleClickAction");

            var actions = controlXml.Element("Actions");
            if (actions != null)
            {
                // Only Action children of Actions are read, in document order. They are appended
                // to the existing Actions collection, so that collection must already exist on a
                // new Control.
                foreach (var actionXml in actions.Elements("Action"))
                {
                    control.Actions.Add(_actionLoader.CreateFromXml(actionXml));
                }
            }

            var preActions = controlXml.Element("PreActions");
            if (preActions != null)
            {
                // ToList materializes the loader's sequence into a new list that replaces
                // PreActions.
                control.PreActions = _actionLoader.CreateListFromXml(preActions).ToList();
            }

            var selectActions = controlXml.Element("SelectActions");
            if (selectActions != null)
            {
                // A new SelectActionLoader is created for each control that has a SelectActions
                // element.
                var loader = new SelectActionLoader();
                foreach (var actionXml in selectActions.Elements("SelectAction"))
                {
                    control.SelectActions.Add(loader.CreateFromXml(actionXml));
                }
            }

            var validations = controlXml.Element("Validations");

            if (validations != null)
            {
                foreach (var validationXml in validations.Elements("Validation"))
                {
                    // Each Validation child is appended in document order, and other child names
                    // are skipped. The Validations collection must already exist on the new
                    // Control.
                    control.Validations.Add(_loader.CreateFromXml(validationXml));
                }
            }

            var cultureTemplatesElement = controlXml.Element("CultureTemplates");
            if (cultureTemplatesElement != null)
            {
                // Culture templates are read as a whole list from their element, rather than one
                // at a time here.
                control.CultureTemplates = _culturedControlsLoader.CreateListFromXml(cultureTemplatesElement);
            }

            var eventsXml = controlXml.Element("Events");
            if (eventsXml != null)
            {
                foreach (var evento in eventsXml.Elements("Event"))
                {
                    // Events are appended in document order; only children named Event are read.
                    control.Events.Add(_eventLoader.CreateFromXml(evento));
                }
            }

            // Only a direct Header child belongs to this control; a nested control's header stays
            // with that control.
            var header = controlXml.Element("Header");
            // The Header element is parsed as a full control through recursion, so it may carry
            // every attribute and child a control can. CreateXml renames the element back to
            // Header when writing.
            if (header != null)
            {
                var headerControl = CreateFromXml(header);
                control.Header = headerControl;
            }

            var innerControl = controlXml.Element("Controls");
            if (innerControl != null)
            {
                // Each nested Control is built recursively before it is added, so the depth of
                // recursion equals the nesting depth of the XML.
                foreach (var controlsXml in innerControl.Elements("Control"))
                {
                    var ctrl = CreateFromXml(controlsXml);
                    control.Controls.Add(ctrl);
                }
            }

            var enabledWhen = controlXml.Element("EnabledWhen");
            if (enabledWhen != null)
            {
                // EnabledWhen uses a ConditionalLoader created here, while VisibleWhen below uses
                // the shared static one.
                var loader = new ConditionalLoader();
                control.EnabledWhen = loader.CreateListFromXml(enabledWhen);
            }

            var visibleWhen = controlXml.Element("VisibleWhen");
            if (visibleWhen != null)
            {
                control.VisibleWhen = _conditionalLoader.CreateListFromXml(visibleWhen);
            }

            var settingsXml = controlXml.Element("Settings");
            // Only the first child of Settings is used. Example: <Settings><A/><B/></Settings>
            // passes A to the settings loader and ignores B. An empty Settings element leaves
            // Settings unset.
            if (settingsXml != null && settingsXml.Elements().Any())
            {
                control.Settings = _controlSettingsLoader.CreateFromXml(settingsXml.Elements().First());
            }

            // These four properties are assigned unconditionally; the helper loaders decide what
            // to return when the named child is missing.
            control.ItemsDataSourceParameters = _parameterCollectionLoader.CreateFromParentXml(controlXml, "ItemsDataSourceParameters");
            control.Parameters = _parameterCollectionLoader.CreateFromParentXml(controlXml, "Parameters");
            control.DataSourceParameters = _parameterCollectionLoader.CreateFromParentXml(controlXml, "DataSourceParameters");
            control.HostScript = _scriptSettingsLoader.CreateFromParentXml(controlXml, "HostScript");

            var hostHooksEle = controlXml.Element("HostHooks");
            if (hostHooksEle != null)
            {
                // HostHooks is replaced by a materialized list only when the element is present.
                control.HostHooks = _hostHookLoader.CreateListFromXml(hostHooksEle).ToList();
            }

            var dataSourceFields = controlXml.Element("DataSourceFields");

            if (dataSourceFields != null)
            {
                // Each DataSourceField keeps its Path attribute plus any conditions under its own
                // When child. Example: <DataSourceField Path="a"><When>…</When></DataSourceField>
                // gives Path "a" with the When list filled from that child.
                foreach (var dataSourceField in dataSourceFields.Elements("DataSourceField"))
                {
                    var dsf = new DataSourceField
                    {
                        Path = dataSourceField.GetString("Path")
                    };
                    var whenEle = dataSourceField.Element("When");
                    if (whenEle != null)
                    {
                        // AddRange appends to the When list, so DataSourceField must create that
                        // list itself.
                        dsf.When.AddRange(_conditionalLoader.CreateListFromXml(whenEle));
                    }
                    control.DataSourceFields.Add(dsf);
                }
            }

            // The element name contains a dot, so it must be matched exactly as Control.Behaviors.
            var behaviors = controlXml.Element("Control.Behaviors");

            if (behaviors != null)
            {
                // The whole Control.Behaviors element is wrapped in a PropertyCollection, with an
                // empty string as the second argument, and then in a BehaviorCollection.
                control.Behaviors = new BehaviorCollection(new alnevan.galnelio.property.PropertyCollection(behaviors, string.Empty));
            }

            return control;
        }

        public List<Control> CreateListFromXml(XElement controlsXml)
        {
            // Maps CreateFromXml over the direct Control children in document order; deeper
            // controls come in through the recursion inside CreateFromXml.
            return controlsXml.Elements("Control").Select(CreateFromXml).ToList();
        }

        /// <summary>
        /// Wraps one Control element per item, in list order, in a new Controls element. A null
        /// list throws at the foreach.
        /// </summary>
        public XElement CreateXmlFromList(List<Control> controls)
        {
            var element = new XElement("Controls");
            foreach (var control in controls)
            {
                element.Add(CreateXml(control));
            }
            return element;
        }

        /// <summary>
        /// Writes a Control element that mirrors CreateFromXml: attribute names match what the
        /// reader looks up, and child elements are added only when there is something to write.
        /// Actions, SelectActions, Events, EnabledWhen and VisibleWhen are read without null
        /// checks, so they must be non-null.
        /// </summary>
        public XElement CreateXml(Control control)
        {
            var xml = new XElement("Control");
            xml.SetValue("Name", control.Id.Name);
            xml.SetValue("Description", control.Id.Description);
            xml.SetValue("Label", control.Id.Label);
            xml.SetValue("Type", control.Type);
            xml.SetValue("HideHeader", control.HideHeader);
            xml.SetValue("IsCollapsable", control.IsCollapsible);
            xml.SetValue("IsMultiLine", control.IsMultiLine);
            // The third argument equals the reader's fallback, None. Scroll and ViewType below are
            // written without such an argument.
            xml.SetValue("FieldType", control.FieldType.ToString(), "None");
            xml.SetValue("Value", control.Value);
            xml.SetValue("AutomationId", control.AutomationId);
            xml.SetValue("DataTag", control.DataTag);
            xml.SetValue("DataSource", control.DataSource);
            xml.SetValue("DataSourceField", control.DataSourceField);
            xml.SetValue("DataSourceSortField", control.DataSourceSortField);
            xml.SetValue("Path", control.Path);
            xml.SetValue("DomainKey", control.DomainKey);
            // DomainShareId is written only when non-empty, while the neighbouring string
            // attributes are passed straight to SetValue.
            if (!string.IsNullOrEmpty(control.DomainShareId))
            {
                xml.SetValue("DomainShareId", control.DomainShareId);
            }
            xml.SetValue("DomainPartitionId", control.DomainPartitionId);
            xml.SetValue("Format", control.Format);
            // The 0 passed for each size and length matches the value the reader produces when
            // these attributes are absent.
            xml.SetValue("MaxLength", control.MaxLength, 0);
            xml.SetValue("MaxDecimalPlaces", control.MaxDecimalPlaces, 0);
            xml.SetValue("MaxWidth", control.MaxWidth, 0);
            xml.SetValue("MaxHeight", control.MaxHeight, 0);
            xml.SetValue("MinWidth", control.MinWidth, 0);
            xml.SetValue("MinHeight", control.MinHeight, 0);
            xml.SetValue("IsActionable", control.IsActionable);
            xml.SetValue("IsEditable", control.IsEditable);
            xml.SetValue("ItemsDataSource", control.ItemsDataSource);
            xml.SetValue("ItemsDataSourceField", control.ItemsDataSourceField);
            // IsTabStop is always passed to SetValue, and TabIndex only when IsTabStop is True.
            // This matches the reader, which ignores TabIndex unless IsTabStop is True.
            xml.SetValue("IsTabStop", control.IsTabStop);

            if (control.IsTabStop == BooleanType.True)
            {
                xml.SetValue("TabIndex", control.TabIndex, 0);
            }

            xml.SetValue("LookupDataSource", control.LookupDataSource);
            xml.SetValue("LookupParent", control.LookupParent);
            xml.SetValue("LabelSuffixDataSource", control.LabelSuffixDataSource);
            xml.SetValue("LabelSuffixDataSourceField", control.LabelSuffixDataSourceField);
            xml.SetValue("LabelSuffixFormat", control.LabelSuffixFormat);
            xml.SetValue("HoverText", control.HoverText);
            xml.SetValue("IsDraggable", control.IsDraggable);
            xml.SetValue("IsEnabled", control.IsEnabled);
            xml.SetValue("IsCollapsed", control.IsCollapsed);
            // These attributes use the short names the reader looks up, not the property names.
            xml.SetValue("DataView", control.DataViewName);
            xml.SetValue("GroupByControl", control.GroupByControlName);
            xml.SetValue("SearchControl", control.SearchControlName);
            xml.SetValue("SelectMode", control.SelectMode);
            xml.SetValue("ExportDataSource", control.ExportDataSourceName);
            xml.SetValue("FilterControlName", control.FilterControlName);
            xml.SetValue("FilterInvalidAttribute", control.FilterInvalidAttribute);
            xml.SetValue("AddText", control.AddText);
            xml.SetValue("AutoSave", control.AutoSave);
            xml.SetValue("CustomDisplayLabel", control.CustomDisplayLabel);
            xml.SetValue("CustomReturnAttribute", control.CustomReturnAttribute);
            xml.SetValue("EntityDef", control.EntityDef);
            xml.SetValue("FileType", control.FileType);
            xml.SetValue("IsDefault", control.IsDefault);
            xml.SetValue("IsRequired", control.IsRequired);
            xml.SetValue("ValidateUnresolvedAsEmail", control.ValidateUnresolvedAsEmail);
            xml.SetValue("LookupDataSourceParams", control.LookupDataSourceParams);
            xml.SetValue("RadioGroupName", control.RadioGroupName);
            xml.SetValue("ImageSourceUri", control.ImageSourceUri);
            xml.SetValue("Image", control.Image);
            xml.SetValue("BaseUrl", control.BaseUrl);
            xml.SetValue("AlternateRowColor", control.AlternateRowColor);
            // Scroll and ViewType are written as plain enum names; the reader parses them back
            // with EnumHelper and falls back to None and Dynamic.
            xml.SetValue("Scroll", control.Scroll.ToString());
            xml.SetValue("ShowGridLines", control.ShowGridLines);
            xml.SetValue("ShowDataSourceDirtyMessage", control.ShowDataSourceDirtyMessage);
            xml.SetValue("DataSourceDirtyMessage", control.DataSourceDirtyMessage);
            xml.SetValue("Format", control.Format);
            xml.SetValue("ViewName", control.ViewName);
            xml.SetValue("ViewLabel", control.ViewLabel);
            xml.SetValue("ViewType", control.ViewType.ToString());
            xml.SetValue("ViewClass", control.ViewClass);
            xml.SetValue("ModelClass", control.ViewModelClass);
            xml.SetValue("Behavior", control.Behavior);
            xml.SetValue("Order", control.Order, 0);
            xml.SetValue("DoubleClickAction", control.DoubleClickAction);
            xml.SetValue("IsVisible", control.IsVisible);
            xml.SetValue("HeaderLabel", control.HeaderLabel);
            // LabelWidth uses 0.0 as its matching value, and StretchColumnNumber and Lines use 1,
            // their read defaults.
            xml.SetValue("LabelWidth", control.LabelWidth, 0.0);
            xml.SetValue("StretchColumnNumber", control.StretchColumnNumber, 1);
            xml.SetValue("Lines", control.Lines, 1);
            xml.SetValue("Sortable", control.IsSortable);
            // DisplayHint goes through EnumHelper in both directions: ToString here and Parse in
            // the reader.
            xml.SetValue("DisplayHint", EnumHelper<DisplayHintType>.ToString(control.DisplayHint));
            // Cardinality passes OneToOne as the third argument, the same value the reader falls
            // back to.
            xml.SetValue("Cardinality", control.Cardinality.ToString(), Cardinality.OneToOne.ToString());

            // Each non-null permission becomes its own child element, named as the reader expects.
            if (control.Permission != null)
            {
                xml.Add(_permissionLoader.CreateXml(control.Permission, "Permission"));
            }
            if (control.ViewPermission != null)
            {
                xml.Add(_permissionLoader.CreateXml(control.ViewPermission, "ViewPermission"));
            }
            if (control.EditPermission != null)
            {
                xml.Add(_permissionLoader.CreateXml(control.EditPermission, "EditPermission"));
            }

            if (control.Position != null)
            {
                // Position is written into the control element itself through SetParentXml, rather
                // than added as a returned child.
                _positionLoader.SetParentXml(xml, control.Position);
            }

            // LoadActions is written only when it is non-null and has at least one entry.
            if (control.LoadActions != null && control.LoadActions.Any())
            {
                xml.Add(_loadActionsLoader.CreateXml(control.LoadActions));
            }

            // PreActions is written as a named list element only when it is non-null and
            // non-empty.
            if (control.PreActions != null && control.PreActions.Count > 0)
            {
                xml.Add(_actionLoader.CreateListXml(control.PreActions, "PreActions"));
            }

            if (control.Menu != null)
            {
                xml.AddIfDefined(_menuLoader.CreateXml(control.Menu));
            }
            if (control.Header != null)
            {
                // The header is serialized as a normal control and then renamed, so CreateFromXml
                // finds it again with Element("Header").
                var headerXml = CreateXml(control.Header);
                headerXml.Name = "Header";
                xml.AddIfDefined(headerXml);
            }

            if (control.Style != null)
            {
                // Style and HeaderStyle are written with _styleLoader; the reader uses
                // _controlStyleLoader.
                xml.AddIfDefined(_styleLoader.CreateXml(control.Style, "Style"));
            }

            if (control.HeaderStyle != null)
            {
                xml.AddIfDefined(_styleLoader.CreateXml(control.HeaderStyle, "HeaderStyle"));
            }

            if (control.Action != null)
            {
                // Each single action is added under its own element name by CreateInParentXml,
                // matching the names CreateFromXml reads.
                _actionLoader.CreateInParentXml(xml, control.Action, "Action");
            }

            if (control.SortAction != null)
            {
                _actionLoader.CreateInParentXml(xml, control.SortAction, "SortAction");
            }

            if (control.CellChangedAction != null)
            {
                _actionLoader.CreateInParentXml(xml, control.CellChangedAction, "CellChangedAction");
            }

            if (control.SelectAction != null)
            {
                _actionLoader.CreateInParentXml(xml, control.SelectAction, "SelectAction");
            }

            if (control.DoubleClickAction != null)
            {
                _actionLoader.CreateInParentXml(xml, control.DoubleClickAction, "DoubleClickAction");
            }

            // The Actions wrapper is added only when there is at least one action, and it holds
            // one element per action in list order.
            if (control.Actions.Count > 0)
            {
                var actions = new XElement("Actions");
                foreach (var action in control.Actions)
                {
                    actions.Add(_actionLoader.CreateXml(action));
                }
                xml.Add(actions);
            }

            if (control.SelectActions.Count > 0)
            {
                var actions = new XElement("SelectActions");
                foreach (var action in control.SelectActions)
                {
                    // Each entry is written under the element name SelectAction, which the reader
                    // matches inside SelectActions.
                    actions.Add(_selectActionLoader.CreateXml(action, "SelectAction"));
                }

                xml.Add(actions);
            }

            if (control.CultureTemplates != null && control.CultureTemplates.Count > 0)
            {
                // Culture templates are written as a list only when the list is non-null and
                // non-empty.
                xml.Add(_culturedControlsLoader.CreateXmlFromList(control.CultureTemplates));
            }

            if (control.Events.Count > 0)
            {
                var events = new XElement("Events");
                foreach (var evento in control.Events)
                {
                    events.Add(_eventLoader.CreateXml(evento));
                }
                xml.Add(events);
            }

            // EnabledWhen and VisibleWhen are written only when they contain conditions, under the
            // element names the reader looks for.
            if (control.EnabledWhen.Count > 0)
            {
                xml.Add(_conditionalLoader.CreateXmlFromList(control.EnabledWhen, "EnabledWhen"));
            }

            if (control.VisibleWhen.Count > 0)
            {
                xml.Add(_conditionalLoader.CreateXmlFromList(control.VisibleWhen, "VisibleWhen"));
            }

            if (control.Settings != null)
            {
                // Settings is wrapped in one Settings element holding a single child. The reader
                // takes the first child of that element.
                var settingsXml = new XElement("Settings");
                settingsXml.Add(_controlSettingsLoader.CreateXml(control.Settings));

                xml.Add(settingsXml);
            }

            // Validations is null-checked here, unlike the other collections, and is written only
            // when it has entries.
            if (control.Validations != null && control.Validations.Any())
            {
                var validationsXml = new XElement("Validations");
                foreach (var validation in control.Validations)
                {
                    var validationXml = _loader.CreateXml(validation);
                    validationsXml.Add(validationXml);
                }
                xml.Add(validationsXml);
            }

            // Each parameter collection is written only when non-null; CreateInParentXml adds it
            // under the given name.
            if (control.ItemsDataSourceParameters != null)
            {
                _parameterCollectionLoader.CreateInParentXml(xml, "ItemsDataSourceParameters", control.ItemsDataSourceParameters);
            }

            if (control.Parameters != null)
            {
                _parameterCollectionLoader.CreateInParentXml(xml, "Parameters", control.Parameters);
            }

            if (control.DataSourceParameters != null)
            {
                _parameterCollectionLoader.CreateInParentXml(xml, "DataSourceParameters", control.DataSourceParameters);
            }

            // Nested controls are serialized recursively, in list order, inside a single Controls
            // element.
            if (control.Controls != null && control.Controls.Any())
            {
                var controls = new XElement("Controls");
                foreach (var controlX in control.Controls)
                {
                    var controlXml = CreateXml(controlX);
                    controls.Add(controlXml);
                }
                xml.Add(controls);
            }

            // HostScript is passed even when null; the ScriptSettingsLoader decides what, if
            // anything, it writes.
            _scriptSettingsLoader.CreateInParentXml(xml, "HostScript", control.HostScript);

            if (control.HostHooks != null && control.HostHooks.Any())
            {
                // Host hooks are written as one list element only when present and non-empty.
                var hostHooksEle = _hostHookLoader.CreateListXml(control.HostHooks);
                xml.Add(hostHooksEle);
            }

            if (control.DataSourceFields != null && control.DataSourceFields.Any())
            {
                var dsfs = new XElement("DataSourceFields");

                foreach (var dataSourceField in control.DataSourceFields)
                {
                    // Each data source field keeps its Path attribute. It gets a When child only
                    // when it has conditions, the shape the reader parses.
                    var dsfe = new XElement("DataSourceField");
                    dsfe.SetValue("Path", dataSourceField.Path);

                    if (dataSourceField.When != null && dataSourceField.When.Any())
                    {
                        dsfe.Add(_conditionalLoader.CreateXmlFromList(dataSourceField.When, "When"));
                    }

                    dsfs.Add(dsfe);
                }

                xml.Add(dsfs);
            }

            if (control.Behaviors != null && control.Behaviors.Any())
            {
                // The behaviors element comes from the property collection's own CreateXml, so its
                // name is set there and not here.
                xml.Add(control.Behaviors.Properties.CreateXml());
            }

            return xml;
        }
    }
}
