/*
 * String constants for building and reading XML responses: literal start and end tags, composite
 * format strings for Error and Confirmation elements, and the bare element and attribute names
 * used in requests and operations. The format strings use numbered placeholders, so formatting
 * ConfirmationElement with "Saved" and "Done" yields <Confirmation Caption="Saved" Detail="Done"
 * />. Arguments are inserted exactly as given, so quotes or ampersands in them must be escaped
 * before formatting. Several members share one string, so comparing against either of them matches
 * the same text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace alnevan.galnelio.common
{
    /// <summary>
    /// Every member is const, so referencing assemblies embed the values at compile time and must
    /// be rebuilt to see a changed value.
    /// </summary>
    public static class kXml
    {
        // Common Response Element Tag
        public const string BeginResponse = "<Response>";
        public const string EndResponse = "</Response>";

        // Common Error Element Tag
        public const string BeginErrorElement = "<Error Type=\"{0}\" Code=\"{1}\" Caption=\"{2}\" Detail=\"{3}\"";
        /// <summary>
        /// Five placeholders fill Type, ErrorCode, Code, Caption and Detail in that order, and the
        /// tag closes itself. BeginErrorElement above has only four slots, has no ErrorCode slot
        /// and ends without '&gt;', so any text appended after it continues the start tag.
        /// </summary>
        public const string ErrorElement = "<Error Type=\"{0}\" ErrorCode=\"{1}\" Code=\"{2}\" Caption=\"{3}\" Detail=\"{4}\" />";

        // Common Confirmation Element Tag
        public const string ConfirmationElement = "<Confirmation Caption=\"{0}\" Detail=\"{1}\" />";
       
        // Messages Element Tag
        public const string BeginError = "<Error>";
        /// <summary>
        /// Caption and Details text is carried as element content between these tag pairs, whereas
        /// ErrorElement carries the same data in attributes.
        /// </summary>
        public const string BeginCaption = "<Caption>";
        public const string EndCaption = "</Caption>";
        public const string BeginDetails = "<Details>";
        public const string EndDetails = "</Details>";

        // External Ref Element Tag
        public const string BeginExternalRefs = "<ExternalRefs>";
        public const string BeginExternalRef = "<ExternalRef>";
        /// <summary>
        /// EndError closes both the plain BeginError tag and an element opened with
        /// BeginErrorElement once its start tag is finished.
        /// </summary>
        public const string EndError = "</Error>";

        // Entity Element Tag
        public const string BeginEntity = "<Entity>";
        public const string EndEntity = "</Entity>";
        
        // External Ref Element Tag
        public const string EndExternalRefs = "</ExternalRefs>";
        public const string EndExternalRef = "</ExternalRef>";

        // Confirmation Element Tag
        public const string BeginConfirmation = "<Confirmation>";
        public const string EndConfirmation = "</Confirmation>";

        /// <summary>
        /// From here on the members are bare names rather than tags, and some repeat one string:
        /// AttributeId and Id are both "Id", and AttributeName and ElementName are both "Name".
        /// </summary>
        public const string ActivityId = "ActivityId";
        public const string AppId = "AppId";
        public const string AttributeDataSource = "DataSource";
        public const string AttributeEntityDef = "EntityDef";
        public const string AttributeId = "Id";
        public const string AttributeName = "Name";
        public const string AttributeType = "Type";
        public const string AttributeVersion = "Version";
        public const string Caption = "Caption";
        public const string Code = "Code";
        public const string Confirmation = "Confirmation";
        public const string Details = "Details";
        public const string Entities = "Entities";
        public const string EntitySet = "EntitySet";
        public const string Entity = "Entity";
        public const string ElementName = "Name";
        public const string EntityDef = "EntityDef";
        public const string Error = "Error";
        public const string ExternalRef = "ExternalRef";
        public const string ExternalRefAppId = "ExternalRefAppId";
        public const string ExternalRefId = "ExternalRefId";
        public const string GlobalId = "GlobalId";
        public const string Id = "Id";
        public const string Instance = "Instance";
        public const string HasErrors = "HasErrors";
        public const string Message = "Message";
        public const string MessageCaptionKey = "MessageCaptionKey";
        public const string MessageTextKey = "MessageTextKey";

        /// <summary>
        /// ObjectEntity, Entity and OperationGetEntity all hold "Entity", so a lookup by any of
        /// them matches the same element.
        /// </summary>
        public const string ObjectEntity = "Entity";
        public const string ObjectWorkflowContext = "WorkflowContext";

        public const string Save = "Save";
        public const string Saves = "Saves";

        public const string Execute = "Execute";
        public const string Executes = "Executes";
        public const string OperationExecuteCommand = "Command";

        public const string Get = "Get";
        public const string Gets = "Gets";
        public const string HostServiceLogs = "HostServiceLogs";
        public const string OperationGetAttribute = "Attribute";
        public const string OperationGetConditional = "Conditional";
        public const string OperationGetAttributes = "Attributes";
        public const string OperationGetDataSource = "DataSource";
        public const string OperationGetEntity = "Entity";
        public const string OperationGetEntities = "Entities";
        public const string OperationGetFrom = "From";
        public const string OperationGetIncludeColumnDefs = "IncludeColumnDefs";
        public const string OperationGetIncludeEntityDefs = "IncludeEntityDefs";
        public const string OperationGetIncludeLookups = "IncludeLookups";
        public const string OperationGetOrder = "Order";
        public const string OperationGetOrderDescending = "Descending";
        public const string OperationGetPage = "Page";
        public const string OperationGetPageSize = "PageSize";
        public const string OperationGetParameter = "Parameter";
        public const string OperationGetParameters = "Parameters";
        public const string OperationGetSelect = "Select";
        public const string OperationGetWhere = "Where";
        public const string OperationGetConditionalAnd = "And";
        public const string OperationGetConditionalOr = "Or";
        /// <summary>
        /// OperationUpdate holds "Save", the same string as Save, not "Update".
        /// </summary>
        public const string OperationUpdate = "Save";
        public const string PageRecords = "PageRecords";
        public const string Parameters = "Parameters";
        public const string PartitionId = "PartitionId";
        public const string Request = "Request";
        public const string Response = "Response";
        public const string TotalRecords = "TotalRecords";
        public const string Type = "Type";
        /// <summary>
        /// VersionNumber is a dotted version value, not an element name like the members around it.
        /// </summary>
        public const string VersionNumber = "1.0.0.0";
        public const string ApiVersion = "ApiVersion";
    }
}
