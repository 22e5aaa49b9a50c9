/*
 * Fixed names for system entity definitions, kept as string constants so other code can name a
 * definition without spelling it out. Most values are a module name, a dot, then a type part.
 * Those values are either built from Core or written as literals for other modules, while a few
 * are bare names with no module part at all. Because these are const fields, C# copies each value
 * into every assembly that reads it at compile time. A changed value therefore only reaches other
 * assemblies once they are rebuilt.
 */
namespace alnevan.galnelio.entity
{
    public static class SystemEntityDefName
    {
        /// <summary>
        /// The value is Base's full name followed by an asterisk, and the asterisk is part of the
        /// string. An equality test against this constant therefore never matches Base or any other
        /// constant here.
        /// </summary>
        public const string All = "alnevan_Core.alnevan_Base*";
        /// <summary>
        /// Definitions built from Core resolve to "alnevan_Core." plus the type name, so moving a
        /// type to another module means replacing the Core prefix with the literal module name.
        /// </summary>
        public const string AppFlow = Core + ".alnevan_AppFlow";
        public const string AppPartition = Core + ".alnevan_AppPartition";
        public const string AppList = Core + ".alnevan_AppList";
        /// <summary>
        /// Apps lives in the alnevan_FormLetters module next to FormLetter, and its type part has
        /// no alnevan_ prefix.
        /// </summary>
        public const string Apps = "alnevan_FormLetters.Apps";
        /// <summary>
        /// The module part and the type part both read AppService, with the prefix only on the
        /// module.
        /// </summary>
        public const string AppService = "alnevan_AppService.AppService";
        public const string AppConfiguration = Core + ".alnevan_AppConfiguration";
        public const string AutoNumberConfig = Core + ".alnevan_AutoNumberConfig";
        public const string WeatherConfig = Core + ".alnevan_WeatherConfig";
        public const string BoxConfig = Core + ".alnevan_BoxConfig";
        public const string Base = Core + ".alnevan_Base";
        public const string ChildBase = Core + ".alnevan_ChildBase";
        public const string ParentBase = Core + ".alnevan_ParentBase";
        /// <summary>
        /// Company and Office share the alnevan_CompanyManager module, while Contact sits apart in
        /// alnevan_PeopleManager.
        /// </summary>
        public const string Company = "alnevan_CompanyManager.alnevan_Company";
        public const string Comment = Core + ".alnevan_Comment";
        public const string Contact = "alnevan_PeopleManager.alnevan_Contact";
        /// <summary>
        /// Constants declared above this one already use Core, and C# resolves const references
        /// regardless of declaration order, so its position does not matter. Changing its value
        /// renames every Core-based entry at once.
        /// </summary>
        public const string Core = "alnevan_Core";
        public const string CulturedContent = Core + ".alnevan_CulturedContent";
        /// <summary>
        /// Unlike its neighbours, this name has no "alnevan_" prefix after the module, so the full
        /// name is "alnevan_Core.NumberConfiguration".
        /// </summary>
        public const string NumberConfiguration = Core + ".NumberConfiguration";
        /// <summary>
        /// Both DataStore names keep their type part unprefixed and live outside Core.
        /// </summary>
        public const string DataStoreConfiguration = "alnevan_DataStore.DataStoreConfiguration";
        public const string DataStoreAppConfiguration = "alnevan_DataStore.DataStoreAppConfiguration";
        /// <summary>
        /// The prefix is left off the type name here as well, which gives
        /// "alnevan_Core.DataTagConfiguration".
        /// </summary>
        public const string DataTagConfiguration = Core + ".DataTagConfiguration";
        /// <summary>
        /// DataTag follows DataTagConfiguration in dropping the prefix, which gives
        /// alnevan_Core.DataTag.
        /// </summary>
        public const string DataTag = Core + ".DataTag";
        public const string DeletedListItem = "alnevan_DeletedList.alnevan_DeletedListItem";
        /// <summary>
        /// Address and the Cost group below all use a module with the prefix and a type part
        /// without it.
        /// </summary>
        public const string Address = "alnevan_Address.Address";
        /// <summary>
        /// All seven Cost constants share the alnevan_Cost module, and none is built from a shared
        /// constant, so renaming that module means editing each literal by hand.
        /// </summary>
        public const string CalculationTemplateConfiguration = "alnevan_Cost.CalculationTemplateConfiguration";
        public const string CalculationTemplate = "alnevan_Cost.CalculationTemplate";
        public const string CalculationItemDefinition = "alnevan_Cost.CalculationItemDefinition";
        public const string SummaryGroupDefinition = "alnevan_Cost.SummaryGroupDefinition";
        public const string CostItem = "alnevan_Cost.CostItem";
        public const string CostItemStatus = "alnevan_Cost.CostItemStatus";
        public const string CostUnit = "alnevan_Cost.CostUnit";
        /// <summary>
        /// The module part here is alnevan_AEC_Communications, not a bare alnevan_Communications.
        /// </summary>
        public const string Communications = "alnevan_AEC_Communications.alnevan_Communications";
        public const string ConfigEntity = Core + ".alnevan_ConfigEntity";
        public const string DataView = Core + ".alnevan_DataView";
        public const string DataViewDef = Core + ".alnevan_DataViewDef";
        public const string Document = Core + ".alnevan_Document";
        public const string DomainPartition = Core + ".alnevan_DomainPartition";
        public const string DomainSubPartition = Core + ".alnevan_DomainSubPartition";
        /// <summary>
        /// The constant says Configuration but the type name is the shorter
        /// "alnevan_EntityAttributeConfig". Code that compares strings has to use the constant, not
        /// a name built from the constant's identifier.
        /// </summary>
        public const string EntityAttributeConfiguration = Core + ".alnevan_EntityAttributeConfig";
        /// <summary>
        /// Like the attribute variant above, the constant name ends in Configuration but the value
        /// ends in Config.
        /// </summary>
        public const string EntityConfiguration = Core + ".alnevan_EntityConfig";
        public const string EntityTransform = Core + ".alnevan_EntityTransform";
        public const string ExternalReference = Core + ".alnevan_ExternalReference";
        public const string File = Core + ".alnevan_File";
        public const string FileData = Core + ".alnevan_FileData";
        public const string SaveFile = Core + ".alnevan_SaveFile";
        /// <summary>
        /// The three notification constants also shorten Configuration to Config in the value. For
        /// instance, NotificationItemConfiguration resolves to
        /// alnevan_Core.alnevan_NotificationItemConfig.
        /// </summary>
        public const string NotificationItemConfiguration = Core + ".alnevan_NotificationItemConfig";
        public const string NotificationConfiguration = Core + ".alnevan_NotificationConfig";
        public const string NotificationMessageConfiguration = Core + ".alnevan_NotificationMessageConfig";
        /// <summary>
        /// EntityDef has no prefix on its type part, so its value is alnevan_Core.EntityDef.
        /// </summary>
        public const string EntityDef = Core + ".EntityDef";
        public const string EntityShare = Core + ".alnevan_EntityShare";
        public const string ExchangeBase = "alnevan_Exchange.ExchangeBase";
        /// <summary>
        /// This is a different definition from File: that one is alnevan_Core.alnevan_File and this
        /// one is alnevan_FileManager.File, so the two never compare equal.
        /// </summary>
        public const string FileManagerFile = "alnevan_FileManager.File";
        public const string Folder = "alnevan_FileManager.Folder";
        public const string Location = "alnevan_Location.Location";
        public const string LookupList = Core + ".alnevan_LookupList";
        public const string LookupListValue = Core + ".alnevan_LookupListValue";
        /// <summary>
        /// Message and MessageParticipant share the alnevan_MessageManager module.
        /// </summary>
        public const string Message = "alnevan_MessageManager.alnevan_Message";
        public const string MessageParticipant = "alnevan_MessageManager.alnevan_MessageParticipant";
        public const string Office = "alnevan_CompanyManager.alnevan_Office";
        public const string Project = "alnevan_Project.Project";
        public const string PartitionContact = Core + ".alnevan_PartitionContact";
        public const string PortableViewEntitySettings = Core + ".alnevan_PortableViewEntitySettings";
        /// <summary>
        /// This holds only a type part, and it matches the type part of PortableViewEntitySettings,
        /// whose full value is alnevan_Core.alnevan_PortableViewEntitySettings.
        /// </summary>
        public const string PortableViewEntitySettings_Base = "alnevan_PortableViewEntitySettings";
        public const string LogoOption = Core + ".alnevan_LogoOption";
        public const string PortableView = Core + ".alnevan_PortableView";
        public const string PortableViewConfiguration = Core + ".alnevan_PortableViewConfiguration";
        public const string PortableViewConfigurationItem = Core + ".alnevan_PortableViewConfigurationItem";
        public const string PortableViewTemplate = Core + ".alnevan_PortableViewTemplate";
        public const string PortableViewTemplateConfiguration = Core + ".alnevan_PortableViewTemplateConfiguration";
        public const string PortableViewTemplateConfigurationItem = Core + ".alnevan_PortableViewTemplateConfigurationItem";
        public const string PortableViewTemplatePart = Core + ".alnevan_PortableViewTemplatePart";
        public const string SubscriberAppShare = "alnevan_AppSharing.alnevan_SubscriberAppShare";
        public const string TransportSourceTarget = Core + ".alnevan_TransportSourceTarget";
        public const string Transport = Core + ".alnevan_Transport";
        public const string Group = "alnevan_GroupManagement.alnevan_Group";
        public const string PdfMarkup = Core + ".alnevan_PdfMarkup";
        public const string PdfMarkupItem = Core + ".alnevan_PdfMarkupItem";
        public const string Report = "alnevan_Report.Report";
        public const string DataSource = Core + ".alnevan_DataSource";
        public const string PartitionBase = Core + ".alnevan_PartitionBase";
        public const string ReferenceBase = "alnevan_Reference.alnevan_ReferenceBase";
        /// <summary>
        /// This is the bare type name, while ReferenceBase holds the qualified
        /// "alnevan_Reference.alnevan_ReferenceBase".
        /// </summary>
        public const string ReferenceBase_Base = "alnevan_ReferenceBase";
        /// <summary>
        /// Reference is the module name alone, with no type part. It is the same text that
        /// ReferenceBase and CompositeReferenceItem use before their dot.
        /// </summary>
        public const string Reference = "alnevan_Reference";
        public const string ScheduledItem = "alnevan_Scheduling.alnevan_ScheduledItem";
        public const string ExecuteScriptScheduledItem = "alnevan_Scheduling.alnevan_ExecuteScriptScheduledItem";
        /// <summary>
        /// The constant says CompositeReferenceItem, but the type part is the shorter
        /// alnevan_CompositeItem.
        /// </summary>
        public const string CompositeReferenceItem = "alnevan_Reference.alnevan_CompositeItem";
        /// <summary>
        /// Share and InboundShare carry the prefix on their type part, while
        /// ShareInviteWorkflowItem, in the same module, does not.
        /// </summary>
        public const string Share = "alnevan_Sharing.alnevan_Share";
        public const string InboundShare = "alnevan_Sharing.alnevan_InboundShare";
        public const string ShareInviteWorkflowItem = "alnevan_Sharing.ShareInviteWorkflowItem";
        public const string SignatureRequest = "alnevan_SecureSignature.SignatureRequest";
        /// <summary>
        /// The module part and the type part both read alnevan_Task, giving
        /// alnevan_Task.alnevan_Task.
        /// </summary>
        public const string Task = "alnevan_Task.alnevan_Task";
        public const string WorkflowConfig = Core + ".alnevan_WorkflowConfig";
        public const string DefaultEntityDefWorkflow = Core + ".alnevan_DefaultEntityDefWorkflow";
        /// <summary>
        /// Workflow through WorkflowTaskEntityShare share the alnevan_Workflow module, whereas
        /// WorkflowConfig and DefaultEntityDefWorkflow above are in Core.
        /// </summary>
        public const string Workflow = "alnevan_Workflow.alnevan_Workflow";
        public const string WorkflowDef = "alnevan_Workflow.alnevan_WorkflowDef";
        public const string WorkflowExceptionTask = "alnevan_Workflow.alnevan_WorkflowExceptionTask";
        public const string WorkflowForm = "alnevan_Workflow.alnevan_WorkflowForm";
        public const string WorkflowHistoryItem = "alnevan_Workflow.alnevan_WorkflowHistoryItem";
        public const string WorkflowParticipant = "alnevan_Workflow.alnevan_WorkflowParticipant";
        public const string WorkflowStep = "alnevan_Workflow.alnevan_WorkflowStep";
        public const string WorkflowStepTask = "alnevan_Workflow.alnevan_WorkflowStepTask";
        /// <summary>
        /// The constant name and the type name swap word order: WorkflowTask maps to
        /// "alnevan_TaskWorkflow".
        /// </summary>
        public const string WorkflowTask = "alnevan_Workflow.alnevan_TaskWorkflow";
        /// <summary>
        /// This keeps the same word swap as WorkflowTask, giving alnevan_TaskWorkflowEntityShare.
        /// </summary>
        public const string WorkflowTaskEntityShare = "alnevan_Workflow.alnevan_TaskWorkflowEntityShare";
        public const string SegmentConfiguration = "alnevan_WorkBreakdown.SegmentConfiguration";
        public const string SegmentDefinition = "alnevan_WorkBreakdown.SegmentDefinition";
        /// <summary>
        /// The constants put WorkBreakdown at the front, but the type parts are just Segment and
        /// Item.
        /// </summary>
        public const string WorkBreakdownSegment = "alnevan_WorkBreakdown.Segment";
        public const string WorkBreakdownItem = "alnevan_WorkBreakdown.Item";
        /// <summary>
        /// This is spelled out as a literal, yet it comes to the same value as Core +
        /// ".alnevan_HubTask".
        /// </summary>
        public const string HubTask = "alnevan_Core.alnevan_HubTask";
        /// <summary>
        /// HubShadowTask, HubMap and Shadow are literals too, and each one equals Core plus its
        /// type part.
        /// </summary>
        public const string HubShadowTask = "alnevan_Core.alnevan_HubShadowTask";
        public const string HubMap = "alnevan_Core.alnevan_HubMap";
        public const string Shadow = "alnevan_Core.alnevan_Shadow";
        /// <summary>
        /// Unlike the other WorkBreakdown names, this type part repeats the word WorkBreakdown.
        /// </summary>
        public const string WorkBreakdownBudgetItem = "alnevan_WorkBreakdown.WorkBreakdownBudgetItem";
        public const string DefaultSorts = Core + ".alnevan_DefaultSorts";
        /// <summary>
        /// HubConfig has no module part and no dot, unlike HubTask and HubMap.
        /// </summary>
        public const string HubConfig = "alnevan_HubConfig";
        public const string Log = Core + ".alnevan_Log";
        /// <summary>
        /// The module part and the type part both read PartitionMapIn.
        /// </summary>
        public const string PartitionMapIn = "alnevan_PartitionMapIn.PartitionMapIn";
        /// <summary>
        /// The In and Out variants sit in different modules: PartitionMapIn is in
        /// "alnevan_PartitionMapIn", while this one is in "alnevan_PartitionMap".
        /// </summary>
        public const string PartitionMapOut = "alnevan_PartitionMap.PartitionMapOut";
        /// <summary>
        /// This shares the alnevan_PartitionMap module with PartitionMapOut.
        /// </summary>
        public const string PartitionMapOutExecutionItem = "alnevan_PartitionMap.PartitionMapOutExecutionItem";
        public const string FormLetter = "alnevan_FormLetters.FormLetter";
    }
}
