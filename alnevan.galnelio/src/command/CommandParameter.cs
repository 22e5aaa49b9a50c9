/*
 * Holds parameter name strings, each spelled exactly as its constant's name. Constants that share
 * a prefix are still separate keys, so EntityId, EntitiesId, EntityIdList and EntityInstanceId
 * never match one another, and a value stored under one is not found under another. Because they
 * are const, their text is compiled into each assembly that uses them, so changing one requires
 * rebuilding those assemblies.
 */
using System;

namespace alnevan.galnelio.command
{
    public static class CommandParameter
    {
        public const string Action = "Action";
        public const string AdditionalCriteria = "AdditionalCriteria";
        public const string AllowActivateWithInactives = "AllowActivateWithInactives";
        public const string AppName = "AppName";
        public const string AppViewName = "AppViewName";
        public const string AppViewScope = "AppViewScope";
        public const string CommunityKey = "CommunityKey";
        /// <summary>
        /// SourceDataSource sits among the C and D names rather than next to the other Data names;
        /// the list is not sorted, so find a key by search.
        /// </summary>
        public const string SourceDataSource = "SourceDataSource";
        public const string DisableActions = "DisableActions";
        public const string DeactivateReferenceLinks = "DeactivateReferenceLinks";
        /// <summary>
        /// DomainKey, DomainShareId and DomainUserId are three different keys, and AppListXml has a
        /// DomainShareId with the same text.
        /// </summary>
        public const string DomainKey = "DomainKey";
        public const string DomainShareId = "DomainShareId";
        public const string DomainUserId = "DomainUserId";
        public const string EntityCommunityKey = "EntityCommunityKey";
        public const string EntityDefId = "EntityDefId";
        public const string EntityDefName = "EntityDefName";
        public const string TemplateEntityId = "TemplateEntityId";
        public const string DataEntityId = "DataEntityId";
        public const string TemplateContainerEntityId = "TemplateContainerEntityId";
        public const string EntityId = "EntityId";
        public const string EntitiesId = "EntitiesId";
        public const string EntityKey = "EntityKey";
        public const string EntityPartitionId = "EntityPartitionId";
        /// <summary>
        /// These four keys all contain the word Composite, but in different places, so a prefix
        /// match on "Composite" would catch only CompositeRenderWait and CompositeParentEntityId
        /// and miss the other two.
        /// </summary>
        public const string CompositeRenderWait = "CompositeRenderWait";
        public const string ForceCompositeRender = "ForceCompositeRender";
        public const string RequireCompositeCurrent = "RequireCompositeCurrent";
        public const string CompositeParentEntityId = "CompositeParentEntityId";
        public const string EntityIdList = "EntityIdList";
        public const string EntityInstance = "EntityInstance";
        public const string EntityInstanceId = "EntityInstanceId";
        public const string EntityView = "EntityView";
        public const string EntityReferenceKey = "EntityReferenceKey";
        public const string FileBatchId = "FileBatchId";
        public const string FileBatchPath = "FileBatchPath";
        public const string FileName = "FileName";
        /// <summary>
        /// The four format keys give one key for each combination of date or time with long or
        /// short.
        /// </summary>
        public const string FormatDateLong = "FormatDateLong";
        public const string FormatDateShort = "FormatDateShort";
        public const string FormatTimeLong = "FormatTimeLong";
        public const string FormatTimeShort = "FormatTimeShort";
        public const string GetAttachedFiles = "GetAttachedFiles";
        public const string GetPortableViewFile = "GetPortableViewFile";
        public const string GroupId = "GroupId";
        public const string IsActive = "IsActive";
        public const string AlnevanFile = "AlnevanFile";
        public const string LockKey = "LockKey";
        public const string CurrentFilesOnly = "CurrentFilesOnly";
        public const string Parameters = "Parameters";
        /// <summary>
        /// PartitionId, EntityPartitionId and TargetPartitionId are distinct keys, as are
        /// TargetPartitionName and TargetEntityDefName.
        /// </summary>
        public const string PartitionId = "PartitionId";
        public const string TargetPartitionId = "TargetPartitionId";
        public const string TargetPartitionName = "TargetPartitionName";
        public const string TargetEntityDefName = "TargetEntityDefName";
        public const string Recipient = "Recipient";
        /// <summary>
        /// The report keys are ReportName, DataSourceReportFile, ReportPreviewXml and ReportXml,
        /// and the last two differ only by "Preview".
        /// </summary>
        public const string ReportName = "ReportName";
        public const string DataSourceReportFile = "DataSourceReportFile";
        public const string ReportPreviewXml = "ReportPreviewXml";
        public const string ReportXml = "ReportXml";
        public const string View = "View";
        public const string EntityDataType = "EntityDataType";
        public const string ExcludeNameList = "ExcludeNameList";
        public const string AttributeName = "AttributeName";
        public const string EntityLabel = "EntityLabel";
        public const string IncludeConfigurations = "IncludeConfigurations";
        public const string IncludeFolders = "IncludeFolders";
        public const string IncludeFiles = "IncludeFiles";
        public const string IncludeGroups = "IncludeGroups";
        public const string OnlyLastChanges = "OnlyLastChanges";
        public const string UserKey = "UserKey";
        public const string LoadTokens = "LoadTokens";
        public const string WorkflowName = "WorkflowName";
        public const string IncludeExistingPartitionDataCheck = "IncludeExistingPartitionDataCheck";
        public const string HubPath = "HubPath";
        public const string IncludeLinkedEntities = "IncludeLinkedEntities";
        public const string PortableViewUsage = "PortableViewUsage";
    }
}
