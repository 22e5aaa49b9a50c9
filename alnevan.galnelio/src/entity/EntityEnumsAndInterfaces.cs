/*
 * Defines the shared types of the entity model: enums for cardinality, attribute data types,
 * operations, transforms and entity kinds, plus string constants for entity def names and error
 * codes. It also declares interfaces for compiled defs, copy sources and paths, error providers
 * and value observers. A compiled def exposes its definition, hierarchy, options and attribute
 * lookups. Copy sources pair an entity with its def and file bytes, and value providers hold
 * observers that are told of changes. Several enums are byte-typed or flagged, so their numbers
 * matter wherever they are combined or stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using alnevan.galnelio.option;


namespace alnevan.galnelio.entity
{
	public enum Cardinality
	{
		/// <summary>
		/// The entity def cardinality mode where the attribute references up to one entity instance.
		/// </summary>
		OneToOne = 0,

		/// <summary>
		/// The entity def cardinality mode where the attribute references many instances of one type of entity.
		/// </summary>
		OneToMany = 1
	}

	public static class ChildBaseAttribute
	{
		/// <summary>
		/// The name of the attribute that contains the entity Id of the parent object for child objects.
		/// </summary>
		public const string Parent = "Parent";
	}

	public enum DefaultEntitySettingsType
	{
		Default = 0,
		Entity = 1,
		DataSource = 2
	}

	/// <summary>
	/// Values run from 0 to 29 in a byte. Default is 26, not 0, so an unset data type field holds
	/// AutoNumber rather than Default.
	/// </summary>
	public enum EntityAttributeDataType : byte
	{
		AutoNumber = 0,
		Boolean = 1,
		Currency = 2,
		Encrypted = 3,
		Date = 4,
		DateTime = 5,
		EmailAddress = 6,
		Entity = 7,
		EntityLockState = 8,
		File = 9,
		Guid = 10,
		Integer = 11,
		Lookup = 12,
		Number = 13,
		Percentage = 14,
		PhoneNumber = 15,
		Selector = 16,
		SocialNetwork = 17,
		State = 18,
		Text = 19,
		TextTokenized = 20,
		Time = 21,
		UnlimitedText = 22,
		RichText=23,
		Url = 24,
		Xml = 25,
		Default = 26,
		PartitionSelector = 27,
		TagBox = 28,
		Any = 29
	}


	public enum EntityAttributeHistoryType
	{
		Default = 0,
		System = 1
	}

	/// <summary>
	/// Each operation is its own bit, so Add | Update is 5 and all five together make 31, which
	/// fits the byte. Default (0) means none.
	/// </summary>
	[Flags]
	public enum EntityAttributeOperationType : byte
	{
		Default = 0,
		Add = 1,
		Append = 2,
		Update = 4,
		Remove = 8,
		Replace = 16,
	}

	public enum EntityAttributeRuntimeType
	{
		Default = 0,
		Custom = 1
	}

	/// <summary>
	/// Append, Remove and Replace share values (2, 8, 16) with EntityAttributeOperationType, but
	/// Update is 32 here and 4 there, and there is no Add. A cast between the two enums keeps the
	/// meaning of Default, Append, Remove and Replace and of no other value.
	/// </summary>
	public enum EntityAttributeTransformOperationType : byte
	{
		Default = 0,
		Append = 2,
		Remove = 8,
		Replace = 16,
		Update = 32,
	}

	public enum EntityAttributeType
	{
		Default = 0,
		Calculated = 1,
		Runtime = 2
	}

	public enum EntityBrowseCommand
	{
		Browse
	}

	public static class EntityBrowseParameter
	{
		public const string EntityId = "EntityId";
	}

	/// <summary>
	/// Values are implicit and follow the listed order, so GetDeletedListItemViews is 11 here but 0
	/// in DeletedListCommand. Inserting a member renumbers every member after it.
	/// </summary>
	public enum EntityCommand
	{
		ActivateEntity,
		CopyToPartition,
		GetConfigurableEntityDefsForApp,
		GetDefaultEntity,
		GetEntityConfiguration,
		GetEntityPortableViewNames,
		GetAppEntityDefPortableViewNames,
		GetEntityDef,
		GetEntityDefAttributes,
		GetHistory,
		GetAlnevanFileForEntityPortableView,
		GetDeletedListItemViews,
		DeactivateEntity,
		DeleteEntity,
		RestoreEntity,
		Lock,
		QueryLock,
		SaveEntityConfiguration,
		RemoveEntityConfiguration,
		SaveToList,
		SaveToListConflictCheck,
		SaveToListWithVersioning,
		Transform,
		Unlock,
		MoveToPartition
	}

	public static class EntityDefName
	{
		public const string AppPartition = "alnevan_Core.alnevan_AppPartition";
		public const string AutoNumberConfig = "alnevan_Core.alnevan_AutoNumberConfig";
		public const string WeatherConfig = "alnevan_Core.alnevan_WeatherConfig";
		public const string Base = "alnevan_Core.alnevan_Base";
		public const string Company = "alnevan_CompanyManager.alnevan_Company";
		public const string Contact = "alnevan_PeopleManager.alnevan_Contact";
		public const string Communications = "alnevan_AEC_Communications.alnevan_Communications";
		/// <summary>
		/// Some def names drop the "alnevan_" prefix after the dot, so they must be kept exactly as
		/// written.
		/// </summary>
		public const string CurrencyConfiguration = "alnevan_Core.CurrencyConfiguration";
		public const string DataView = "alnevan_Core.alnevan_DataView";
		public const string DomainPartition = "alnevan_Core.alnevan_DomainPartition";
		public const string DomainSubPartition = "alnevan_Core.alnevan_DomainSubPartition";
		public const string EntityAttributeConfiguration = "alnevan_Core.alnevan_EntityAttributeConfig";
		public const string EntityConfiguration = "alnevan_Core.alnevan_EntityConfig";
		/// <summary>
		/// Like CurrencyConfiguration, this def name has no "alnevan_" prefix after the dot; Report
		/// does the same.
		/// </summary>
		public const string EntityDef = "alnevan_Core.EntityDef";
		public const string List = "alnevan_Core.alnevan_List";
		public const string LookupList = "alnevan_Core.alnevan_LookupList";
		public const string LookupListValue = "alnevan_Core.alnevan_LookupListValue";
		public const string ListConfiguration = "alnevan_Core.alnevan_ListConfiguration";
		public const string Message = "alnevan_MessageManager.alnevan_Message";
		public const string MessageParticipant = "alnevan_MessageManager.alnevan_MessageParticipant";
		public const string PartitionContact = "alnevan_Core.alnevan_PartitionContact";
		public const string PdfMarkup = "alnevan_Core.alnevan_PdfMarkup";
		public const string Report = "alnevan_Report.Report";
		public const string DataSource = "alnevan_Core.alnevan_DataSource";
		public const string Task = "alnevan_Task.alnevan_Task";
		public const string Task_Personal = "alnevan_Task.alnevan_TaskPersonal";
		public const string Task_Workflow = "alnevan_Workflow.alnevan_TaskWorkflow";
	}

	/// <summary>
	/// Codes group by tens. 6001 to 6003 are permission denials and 6010 to 6017 are mostly save
	/// checks. Name, action, move, lock and activation errors follow in steps of ten, and platform
	/// command and public data request errors run from 6100 to 6107.
	/// </summary>
	public static class EntityErrorCode
	{
		public const int EntityErrorGeneral = 6000;
		public const int EntityDefPermissionDeniedRead = 6001;
		public const int EntityDefPermissionDeniedUpdate = 6002;
		public const int EntityDefPermissionDeniedCreate = 6003;
		public const int EntitySaveRequiredFieldMissing = 6010;
		public const int EntitySaveExistingEntityNotFound = 6011;
		public const int EntitySaveIsDuplicateInHierarchy = 6012;
		public const int EntityEmailAddressAttributeInvalid = 6013;
		public const int EntitySaveInfiniteLoopDetected = 6014;
		public const int EntitySaveFailedNumericConstraints = 6015;
		public const int EntitySaveDuplicateAutoNumber = 6016;
		public const int EntitySaveArchivedPartition = 6017;		
		public const int EntityNameHasUnsupportedCharactersError = 6020;
		public const int EntityActionDefinitionNotFound = 6050;
		public const int EntityCantMoveIntoItself = 6060;
		public const int LockViolation = 6070;
		public const int ActivateWithInactiveAncestor = 6080;

		public const int EntityPlatformCommandParameterMissing = 6100;
		public const int CreateDefaultEntityFailed = 6101;
		public const int PublicDataRequestError = 6102;
		public const int InvalidData = 6103;
		public const int NoRecipientEmail = 6104;
		public const int PublicDataRequestConfirmationMessageFaild = 6105;
		public const int PublicDataRequestExpired = 6106;
		public const int PublicDataRequestIncompleteData = 6107;
	}

	public enum EntityReferenceType : byte
	{
		Default = 0,
		Link = 1,
		Owner = 2
	}

	public enum EntitySetDeploymentType
	{
		Default = 0,
		Upgrade = 1
	}

	/// <summary>
	/// Day is 0, so an unset offset reads as Day; None comes last at 4.
	/// </summary>
	public enum EntityTransformAttributeDateOffsetEnum
	{
		Day = 0,
		Week = 1,
		Month = 2,
		Year = 3,
		None = 4,
	}

	public enum EntityTransformAttributeDateSourceType
	{
		Default = 0,
		Current = 1,
		Value = 2
	}

	public enum EntityTransformEntityOrigin
	{
		Default = 0,
		None = 1,
		Context = 2,
		ContextSource = 3,
		Primary = 4
	}

	/// <summary>
	/// No member has an explicit value, so Document is 0 and Standard is 8. An unset field reads as
	/// Document, and inserting a member shifts the ones after it.
	/// </summary>
	public enum EntityType : byte
	{		
		Document,	
		ExpenseItem,
		File,		
		Folder,
		FundingItem,		
		Index,
		Partition,
		System,		
		Standard,
	}

	public static class EntityViewType
	{
		public const string PortableView = "PortableView";
	}

	public interface ICompiledEntityDef
	{
		string AppName { get; }
		EntityDef Definition { get; }
		List<string> EntityDefHierarchy { get; }
		string EntityDefName { get; }
		HashSet<string> InheritedEntityDefNames { get; }
		Boolean IsPartition { get; }
		string Name { get; }
		OptionCollection Options { get; }

		EntityDefAttribute GetAttribute(string name);
		IEnumerable<String> GetAttributeNames();
		IEnumerable<EntityDefAttribute> GetAttributes();
		/// <summary>
		/// Both filtered overloads take an enum, and the literal 0 converts implicitly to either,
		/// so GetAttributes(0) is ambiguous. Pass EntityAttributeType.Default or
		/// EntityAttributeDataType.AutoNumber by name instead.
		/// </summary>
		IEnumerable<EntityDefAttribute> GetAttributes(EntityAttributeType type);
		IEnumerable<EntityDefAttribute> GetAttributes(EntityAttributeDataType dataType);
		IEnumerable<alnevan.galnelio.permission.Permission> GetPermissionsByOperation(alnevan.galnelio.permission.PermissionOperation permissionOperation);
		bool HasAttribute(string name);
		bool HasAttributes(EntityAttributeDataType dataType);
	}

	public interface ICopyEntitySource
	{
		ICompiledEntityDef EntityDef { get; }
		Dictionary<Entity,byte[]> FileDataByFileDataEntity { get; }
		Dictionary<Entity,byte[]> FileDataBySaveFileEntity { get; }
		/// <summary>
		/// Gets the source entity that will be used to copy into a destination entity.
		/// </summary>
		Entity SourceEntity { get; }
	}

	public interface ICopyEntitySourcePaths
	{
		List<IPath> Paths { get; }

		IPath Add(String path);
	}

	public interface IEntity
	{
		/// <summary>
		/// Gets or sets the entity key.
		/// </summary>
		EntityKey Key { get; set; }
	}

	public interface IEntityAttributeValueObserver
	{
		void OnValueChanged(EntityAttributeValueChangedArgs args);
	}

	/// <summary>
	/// Observers register through AddValueObserver and receive changes through OnValueChanged;
	/// RemoveValueObserver undoes a registration.
	/// </summary>
	public interface IEntityAttributeValueProvider
	{
		void AddValueObserver(IEntityAttributeValueObserver valueObserver);
		void RemoveValueObserver(IEntityAttributeValueObserver valueObserver);
	}

	public interface IErrorMessageProvider
	{
		void AddError(string caption, string detail);
		bool HasErrors { get; }
		IEnumerable<alnevan.galnelio.message.ErrorMessage> GetErrors();
		List<alnevan.galnelio.message.ErrorMessage> Errors { get; }
	}

	/// <summary>
	/// Paths holds child IPath nodes, so a path forms a tree. The public ToString inherited from
	/// object satisfies the declared ToString, so an implementer that doesn't override it still
	/// compiles but returns its type name.
	/// </summary>
	public interface IPath
	{
		String AttributeName { get; set; }

		List<IPath> Paths { get; set; }

		String ToString();
	}

	public enum InactiveState
	{
		Default = 0,
		Deleted = 1,
		Purged = 2
	}

	/// <summary>
	/// Options combine with OR: OverrideDataType | SetIncludeDefault is 3, and None (0) means
	/// neither is set.
	/// </summary>
	[Flags]
	public enum SetValueOptions
	{
		None = 0,
		OverrideDataType = 1,
		SetIncludeDefault = 2
	}
}
