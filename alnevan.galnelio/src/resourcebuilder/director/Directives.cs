/*
 * Defines, as enums nested in one static class, the directive names for each kind of resource the
 * builder handles: actions, apps, controls, data sources, entity defs and transforms, menus,
 * views, workflows and more. Every nested enum uses implicit values counted from 0 in declaration
 * order, so inserting or moving a member shifts the numbers of the members after it, while
 * ToString still returns each member's own name. The same member name often recurs across enums
 * with different numbers, and the nested enums appear in alphabetical order of their names.
 */
using System;

using alnevan.galnelio.hub.definition;

namespace alnevan.galnelio.resourcebuilder.director
{
	/// <summary>
	/// Directives only groups types, so callers name them as Directives.ActionDirective and so on,
	/// or bring them in with using static.
	/// </summary>
	public static class Directives
    {
        /// <summary>
        /// Name is 0 and Confirmation is 7; Scope and ScopeTarget come before TargetType and
        /// Target, so Target is 6.
        /// </summary>
        public enum ActionDirective
        {
            Name,
            Ref,
            Operation,
            Scope,
            ScopeTarget,
            TargetType,
            Target,
            Confirmation
        }

        /// <summary>
        /// Ten members, BeginDateType 0 to ScheduleType 9; From at 2 pushes Subject to 3, one
        /// higher than Subject's 2 in TaskNotificationDirective.
        /// </summary>
        public enum ActivityNotificationDirective
        {
               BeginDateType,
               BeginDateAttribute,
               From,
               Subject,
               Body,
               IncludeStandardHeader,
               IncludeStandardFooter,
               InitialSchedule,
               RecurringSchedule,
               ScheduleType
        }

        public enum AddressControlSettingsDirective
        {
            DefaultToHostCountry,
            Mode
        }

        /// <summary>
        /// Eleven members ending with ExportImportConfiguration at 10, which shares its name with
        /// the separate ExportImportConfigurationDirective enum but not its type.
        /// </summary>
        public enum AppConfigurationDirective
        {
            Name,
            DisplayName,
            Label,
            Description,
            DefaultDataView,
            DefaultView,
            ListName,
            HideAutoNumberConfiguration,
            HideWorkflowConfiguration,
            ListVisibility,
            ExportImportConfiguration
        }

        /// <summary>
        /// Name 0 and Ref 1 lead, as in ActionDirective, and ImportCultures closes at 11.
        /// </summary>
        public enum AppDirective
        {
            Name,
            Ref,
            Version,
            IsConfigurable,
            IsShareable,
            AppScope,
            Label,
            Description,
            Extends,
            PermissionMode,
            MenuName,
            ImportCultures
        }

        /// <summary>
        /// AppScope is 2 here but 5 in AppDirective, so converting between the two enums by number
        /// changes the member.
        /// </summary>
        public enum AppGroupDirective
        {
            Name,
            Label,
            AppScope,
            IsConfigurable
        }

        /// <summary>
        /// Members run alphabetically from AllowDuplicates, which is 0 and the default, to Width at
        /// 5.
        /// </summary>
        public enum AutoNumberDirective
        {
            AllowDuplicates,
            EntityDefAttributeName,
            EntityDefName,
            StartingNumber,
            Type,
            Width
        }

        public enum BorderControlSettingsDirective
        {
            Background,
            BorderBrush,
            BorderThickness
        }

        /// <summary>
        /// BorderControlSettingsDirective prefixes Brush and Thickness with Border, while this enum
        /// lists them bare as 0 and 1.
        /// </summary>
        public enum BorderDirective
        {
            Brush,
            Thickness
        }

        /// <summary>
        /// CompletedTargetWorkflowAction is 0 here but 8 in
        /// SendForSignatureActivitySettingsDirective.
        /// </summary>
        public enum CancelSignatureRequestActivitySettingsDirective
        {
            CompletedTargetWorkflowAction,
            CanceledReason
        }
        
        public enum CloseTaskActivitySettingsDirective
        {
            StepName,
            TaskName
        }

        /// <summary>
        /// Ten members from Name 0 to DateOffsetType 9; DataType, DateType and DateOffsetType are
        /// separate values 7, 8 and 9.
        /// </summary>
        public enum ConditionalDirective
        {
            Name,
            Type,
            ComparisonType,
            Operator,
            Target,
            Value,
            Parameter,
            DataType,
            DateType,
            DateOffsetType
        }

        public enum ConfirmationMessageDirective
        {
            Caption,
            Detail
        }

        /// <summary>
        /// The largest enum here, 43 members from Name 0 to Permission 42; Column 11, ColumnSpan
        /// 12, Row 13 and RowSpan 14 put columns before rows, the reverse of LocationDirective.
        /// </summary>
        public enum ControlDirective
        {
            Name,
            Label,
            Description,
            HeaderLabel,
            IsEditable,
            IsVisible,
            IsMultiLine,
            IsSortable,
            Value,
            DataTag,
            Settings,
            Column,
            ColumnSpan,
            Row,
            RowSpan,
            Width,
            Height,
            MinWidth,
            MinHeight,
            MaxWidth,
            MaxHeight,
            HorizontalAlignment,
            VerticalAlignment,
            DataSource,
            DataSourceField,
            ItemsDataSource,
            ItemsDataSourceField,
            Type,
            FieldType,
            Margin,
            RadioGroupName,
            SelectAction,
            Menu,
            DataViewName,
            Format,
            ViewClass,
            ViewModelClass,
            ViewType,
            LookupDataSource,
            CustomReturnAttribute,
            IsEnabled,
            ImageSourceUri,
            Permission
        }
        
        public enum CreateActivityNotificationSettingsDirective
        {
            OwnerRole,
            OwnerGroup
        }

        /// <summary>
        /// Twelve members, Name 0 to Step 11; OwnerRole 1 and OwnerGroup 2 sit one higher than in
        /// CreateActivityNotificationSettingsDirective, where they are 0 and 1.
        /// </summary>
        public enum CreateTaskActivitySettingsDirective
        {
            Name,
            OwnerRole,
            OwnerGroup,
            ParticipantMode,
            Subject,
            WorkflowForm,
            WorkflowFormData,
            OnCloseWorkflowForm,
            EntityTransformName,
            NotifyParticipants,
            AddNavigateLinkToNotification,
            Step
        }

        /// <summary>
        /// Code is the single member, so default(CultureDirective) is Code.
        /// </summary>
        public enum CultureDirective
        {
            Code
        }

        public enum CultureLabelDirective
        {
            Key,
            Value
        }

        /// <summary>
        /// CanAdd is 0 here but 3 in ReferenceControlSettingsDirective.
        /// </summary>
        public enum DataSheetSettingsDirective
        {
            CanAdd,
            CanDelete,
            CanDeleteOnPanel,
            InitialDefaultCount
        }

        /// <summary>
        /// Nine members; SelectTemplate is 7 and Alias is last at 8, while DataSourceFromDirective
        /// puts Alias at 1.
        /// </summary>
        public enum DataSourceAttributeDirective
        {
            Name,
            Type,
            DefaultMode,
            CopyMode,
            WorkflowContextMode,
            DataFunction,
            IncludeMode,
            SelectTemplate,
            Alias
        }

        /// <summary>
        /// Name 0 and Ref 1, then the mode and access members, ending with PartitionScope at 6.
        /// </summary>
        public enum DataSourceDirective
        {
            Name,
            Ref,
            SelectMode,
            ChildPartitionMode,
            SaveMode,
            Access,
            PartitionScope
        }

        public enum DataSourceFromDirective
        {
            Name,
            Alias,
            EntityDef,
            Type
        }

        public enum DataSourceSortDirective
        {
            FieldName,
            Direction
        }

        /// <summary>
        /// IsRequired 3 and IsRequiredLocked 4 are adjacent, separate values; CultureLabelKey
        /// closes at 5.
        /// </summary>
        public enum DataTagDirective
        {
            Name,
            Label,
            IsVisible,
            IsRequired,
            IsRequiredLocked,
            CultureLabelKey
        }

        public enum DataViewColumnDefDirective
        {
            Name,
            Label
        }

        public enum DataViewColumnRefDirective
        {
            ColumnDef,
            Order
        }

        /// <summary>
        /// DataViewColumnDefDirective and this enum both hold only Name 0 and Label 1;
        /// DataViewDirective adds DataViewDef at 2.
        /// </summary>
        public enum DataViewDefDirective
        {
            Name,
            Label
        }

        public enum DataViewDirective
        {
            Name,
            Label,
            DataViewDef
        }

        public enum DataViewHeaderSettingsDirective
        {
            SearchAction,
            ShowSettingsConfig,
            AllowPrinting
        }

        public enum DataViewSettingsDirective
        {
            ShowHeader
        }

        public enum DocumentSheetsDirective
        {
            Name
        }

        public enum EntityActionDirective
        {
            Name,
            Ref,
            EntityType,
            MenuItem
        }

        public enum EntityActionListDirective
        {
            Name,
            Ref
        }

        /// <summary>
        /// DataType is 1 here but 2 in EntityDefAttributeDirective; Value ends at 3.
        /// </summary>
        public enum EntityAttributeDirective
        {
            Name,
            DataType,
            Operation,
            Value
        }

        /// <summary>
        /// Ten members, Name 0 to LookupListName 9, with ReferenceType at 8.
        /// </summary>
        public enum EntityDefAttributeDirective
        {
            Name,
            Cardinality,
            DataType,
            LinkedEntityDefName,
            IsConfigurable,
            IsRequired,
            Label,
            Description,
            ReferenceType,
            LookupListName
        }

        /// <summary>
        /// Fourteen members; the three deactivation flags take 11, 12 and 13, with
        /// DeleteDeactivatesLinks last.
        /// </summary>
        public enum EntityDefDirective
        {
            Name,
            EntityType,
            IsConfigurable,
            Label,
            Description,
            PlatformScript,
            IsReportable,
            IsSearchable,
            DefaultEntityActionList,
            DefaultReport,
            DefaultView,
            OwnerDeleteDeactivatesLinks,
            OwnerDeleteDeactivatesOwnerChildren,
            DeleteDeactivatesLinks
        }

        /// <summary>
        /// Starts with EntityDef, not Name, so default(EntityDirective) is EntityDef; ReferenceId
        /// is 3.
        /// </summary>
        public enum EntityDirective
        {
            EntityDef,
            EntityType,
            ClientId,
            ReferenceId
        }

        public enum EntitySetDirective
        {
            PartitionName
        }

        public enum EntityTransformActivitySettingsDirective 
        {
            EntityTransformName,
            IgnoreSource,
            SyncFormData,
            UpdateEntityHistory
        }

        /// <summary>
        /// Seven members, SourceAttribute 0 to AppendFormat 6, with AttributeTemplate at 3.
        /// </summary>
        public enum EntityTransformAttributeMapItemDirective
        {
            SourceAttribute,
            TargetAttribute,
            Transform,
			AttributeTemplate,
            AlwaysDefault,
            Operation,
            AppendFormat
        }

        /// <summary>
        /// Source is 1 and Target 2 here, against Source 0 and Target 1 in
        /// WorkflowStepTransitionDirective.
        /// </summary>
        public enum EntityTransformDirective
        {
            Name,
            Source,
            Target,
            Cardinality,
            OneToManyGroupingElement
        }

        /// <summary>
        /// Begins with EntityDef, not Name; Origin ends at 4.
        /// </summary>
        public enum EntityTransformEntityDirective
        {
            EntityDef,
            AttributePrefix,
            DataSource,
            LoadEntityDefaults,
            Origin
        }

        public enum EntityViewDirective
        {
            Name,
            EntityDef,
            EntityPath,
            View,
            IsDefault,
            Type
        }
        
        /// <summary>
        /// Eight members, Name 0 to EventCompleteAction 7, the same count as ActionDirective and
        /// sharing only Name and Ref at 0 and 1.
        /// </summary>
        public enum EventDirective
        {
            Name,
            Ref,
            SourceAction,
            SourceActionType,
            ParentScope,
            ParentTarget,
            ActionExecutionMode,
            EventCompleteAction
        }
        
        public enum ExportImportConfigurationDirective
        {
            ImportNewItemsRequireWorkflow
        }

        /// <summary>
        /// Attribute is 0 here but 1 in FieldValueDirective.
        /// </summary>
        public enum FieldDirective
        {
            Attribute,
            IsLink,
            IsAttached,
            Label,
            BaseEntityDef
        }

        public enum FieldValueDirective
        {
            Text,
            Attribute
        }

        public enum FilterColumnDirective
        {
            DataSourceFieldName,
            Label
        }

        /// <summary>
        /// Width 0, MinWidth 1, MaxWidth 2, Label 3; ControlDirective holds Width at 15 and
        /// MinWidth at 17.
        /// </summary>
        public enum GridColumnDirective
        {
            Width,
            MinWidth,
            MaxWidth,
            Label
        }

        public enum GroupAppDirective
        {
            Name,
            Ref,
            Label
        }

        /// <summary>
        /// GroupAppDirective's three members at the same numbers, plus Description at 3.
        /// </summary>
        public enum GroupDirective
        {
            Name,
            Ref,
            Label,
            Description
        }

        public enum HubDefDirective
        {
            Name,
            EntityDef
        }

        public enum HubDirective
        {
            Def
        }

        public enum ImageControlSettingsDirective
        {
            ShowBorder
        }

        public enum ImageDirective
        {
            Name,
            Type,
            Data
        }

        public enum InvokeMethodActivitySettingsDirective
        {
            ClassName,
            MethodName
        }

        /// <summary>
        /// Action comes first, so Name is 1 here rather than 0 as in ActionDirective, AppDirective
        /// and others.
        /// </summary>
        public enum LoadActionDirective
        {
            Action,
            Name
        }

        /// <summary>
        /// Row 0, RowSpan 1, Column 2, ColumnSpan 3: rows come before columns, the reverse of
        /// ControlDirective.
        /// </summary>
        public enum LocationDirective
        {
            Row,
            RowSpan,
            Column,
            ColumnSpan
        }

        public enum LookupListDirective
        {
            Name,
            Label,
            Description
        }

        public enum LookupListValueDirective
        {
            Value
        }

        /// <summary>
        /// Ref is last at 6 here, not 1 as in ActionDirective and AppDirective.
        /// </summary>
        public enum MenuDirective
        {
            Name,
            Label,
            Description,
            EntityActionListName,
            ParentMenu,
            Permission,
            Ref
        }

        /// <summary>
        /// Thirteen members, Name 0 to Permission 12, with Type 10 and Action 11 just before it.
        /// </summary>
        public enum MenuItemDirective
        {
            Name,
            Label,
            Enabled,
            Visible,
            ValidateOnSubmit,
            Image,
            Parameters,
            EntityActionListName,
            EntityActionListSource,
            ParentMenu,
            Type,
            Action,
            Permission
        }

        public enum MessageParticipantDirective
        {
            ParticipantType,
            EmailAddress,
            GroupName,
            Label
        }

        public enum MethodRedirectDirective
        {
            From,
            To
        }

        public enum OperationDirective
        {
            Name,
            Label,
            Description,
            Command,
            Ref
        }

        public enum PanelDirective
        {
            Name
        }

        public enum ParameterDirective
        {
            Name,
            Value
        }
    
        /// <summary>
        /// Operator 2 and OperatorPermission 3 are adjacent, separate values; Type closes at 4.
        /// </summary>
        public enum PermissionDirective
        {
            Name,
            Operation,
            Operator,
            OperatorPermission,
            Type
        }

        /// <summary>
        /// Nineteen members, AppName 0 to ChildrenReferencesDataSourceField 18; the Can flags run
        /// from CanAdd 3 to CanDownload 11, with MarkupExtractLabel 9 among them.
        /// </summary>
        public enum ReferenceControlSettingsDirective
        {
            AppName,
            EntityDefName,
            CanManageCompositeDocuments,
            CanAdd,
            CanEdit,
            CanUpdate,
            CanRemove,
            CanMarkup,
            CanMarkupExtract,
            MarkupExtractLabel,
            CanOpen,
            CanDownload,
            ReferenceTypeDataSource,
            AlwaysIncludeOnSend,
            AlwaysIncludeMarkupOnSend,
            IncludeChildReferences,
            ChildReferencesDataSource,
            ChildrenDataSourceField,
            ChildrenReferencesDataSourceField
        }

        /// <summary>
        /// Eight members, Name 0 to Designer 7, with Editor at 4.
        /// </summary>
        public enum ReportDirective
        {
            Name,
            Author,
            AppName,
            Type,
            Editor,
            Label,
            Description,
            Designer
        }

        /// <summary>
        /// Seven members; Ref ends at 6, the same number as in MenuDirective.
        /// </summary>
        public enum RoleDirective
        {
            Name,
            Type,
            Label,
            Description,
            EntityAttribute,
            Command,
            Ref
        }

        /// <summary>
        /// Offsets run from the smallest unit to the largest, MinuteOffset 0 to MonthOffset 4.
        /// </summary>
        public enum ScheduleDirective
        {
            MinuteOffset,
            HourOffset,
            DayOffset,
            WeekOffset,
            MonthOffset
        }

        public enum ScriptDirective
        {
            Name,
            Body,
            Debug,
            Timeout
        }

        public enum ScriptImportDirective
        {
            Ref
        }

        public enum ScriptSettingsDirective
        {
            Script
        }

        /// <summary>
        /// Ref is 3 here; DataSourceAttributeDirective has a SelectTemplate member at 7.
        /// </summary>
        public enum SelectTemplateDirective
        {
            Name,
            NameQualifier,
            AliasQualifier,
            Ref
        }

        /// <summary>
        /// Eleven members, OwnerRole 0 to NotifyParticipants 10; CompletedTargetWorkflowAction 8
        /// and DeclinedTargetWorkflowAction 9 sit together.
        /// </summary>
        public enum SendForSignatureActivitySettingsDirective
        {
            OwnerRole,
            OwnerGroup,
            Subject,
            Body,
            FileAttributeName,
            PortableViewName,
            FileName,
            TargetAttributeName,
            CompletedTargetWorkflowAction,
            DeclinedTargetWorkflowAction,
            NotifyParticipants
        }

        public enum SharingConfigurationDirective
        {
            ExchangeEnabled
        }

        /// <summary>
        /// Starts with DataSource, so that is its default value; DataSourceScope is 3.
        /// </summary>
        public enum SheetDirective
        {
            DataSource,
            EntityDefName,
            Label,
            DataSourceScope
        }

        public enum StartDirective
        {
            Actors,
            Label,
            Step
        }

        public enum StepDirective
        {
            Name,
            SaveActors
        }

        /// <summary>
        /// Target 0 comes before Source 2 here, the opposite order from
        /// WorkflowStepTransitionDirective.
        /// </summary>
        public enum StepTransitionActivitySettingsDirective 
        {
            Target,
            StepTransitionActivityType,
            Source,
            ExitCurrentStep,
            OverrideParticipantMode
        }

        public enum TableColumnDirective
        {
            AttributeName
        }

        public enum TableDirective
        {
            EntityDefName,
            DataSourceName
        }

        public enum TagBoxSettingsDirective
        {
            DisplayWarningOnNoEmailExists,
            LabelAttributeName
        }

        public enum TargetActionDirective
        {
            Action
        }

        /// <summary>
        /// ActivityNotificationDirective without From, InitialSchedule and RecurringSchedule, so
        /// the same names take lower numbers, ScheduleType 6 instead of 9.
        /// </summary>
        public enum TaskNotificationDirective
        {
            BeginDateType,
            BeginDateAttribute,
            Subject,
            Body,
            IncludeStandardHeader,
            IncludeStandardFooter,
            ScheduleType
	    }

        /// <summary>
        /// StepName is 0 here as in CloseTaskActivitySettingsDirective, but the two are different
        /// enum types.
        /// </summary>
        public enum UpdateTaskActivitySettingsDirective
        {
            StepName,
            TargetStep,
            EntityTransformName
        }

        /// <summary>
        /// Eight members; DisableAutoLayout ends at 7.
        /// </summary>
        public enum ViewDefDirective
        {
            Name,
            Margin,
            Background,
            Border,
            Location,
            MinWidth,
            Width,
            DisableAutoLayout
        }

        /// <summary>
        /// Eighteen members, Name 0 to Permission 17; the Is flags take 8 through 15.
        /// </summary>
        public enum ViewDirective
        {
            Name,
            Label,
            Description,
            AppHostType,
            Title,
            ShowTitle,
            LoadActionsExecutionMode,
            RefreshAction,
            IsCloseable,
            IsWindow,
            IsAnchorable,
            IsCollapsable,
            IsExpandable,
            IsMovable,
            IsResizable,
            IsReadonly,
            Menu,
            Permission
        }

        public enum WorkflowActionDirective
        {
            Name
        }

        public enum WorkflowActivityDirective
        {
            Name,
            ActivityType
        }

        public enum WorkflowAutoActionDirective
        {
            Name,
            Action,
            Mode
        }

        public enum WorkflowDefDirective
        {
            Name,
            Label,
            Description,
            SourceEntityDef
        }

        public enum WorkflowEventDirective
        {
            Name,
            Type
        }

        public enum WorkflowGuardDirective
        {
            Name,
            ErrorCaption,
            ErrorDetail
        }

        public enum WorkflowRoleDirective
        {
            Name
        }

        public enum WorkflowStepDirective
        {
            Name,
            Label
        }

        public enum WorkflowStepTransitionDirective
        {
            Source,
            Target
        }

        /// <summary>
        /// Seven members, Name 0 to NotMetMessage 6, with WorkflowName 1 and WorkflowStepName 2.
        /// </summary>
        public enum WorkflowTriggerDirective
        {
			Name,
			WorkflowName,
			WorkflowStepName,
			EntityDefName,
			TriggerType,
			TriggerAction,
			NotMetMessage
        }
	}
}
