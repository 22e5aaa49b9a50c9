using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio;
using alnevan.galnelio.hub.validation;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.entity
{
	/// <summary>
	/// An entity container.  Modifies the contained entity attributes and entities such that
	/// changes can be tracked.  Typically not exposed to the user, users interact with typed
	/// entity proxies backed by an EntityData inside.
	/// </summary>
	public class EntityData
	{
		/// <summary>
		/// Event raised when the value of one of our attributes has been updated.
		/// This event is only raised when the EntityData has been told to track
		/// modifications of its attributes.  Otherwise no notifications are emitted.
		/// </summary>
		public event EventHandler<AttributedModifiedEventArgs> AttributeModified;

		/// <summary>
		/// Event raised when a scenario change failed validation.
		/// </summary>
		public event EventHandler<alnevan.galnelio.hub.validation.ValidationFailedEventArgs> ValidationFailed;

		internal Dictionary<string, AttributeData> _nameToAttribute;
		internal Dictionary<AttributeData, string> _attributeToName;
		internal string _entityDef;
		internal long _id;
		internal long _partitionId;
		internal long _instance;
		internal long _instanceId;
		internal long? _currencyRateId;
		internal string _domainKey;
		internal bool _filled;
		internal bool _skipFillChecks;
		internal int _trackAttributeModifiedCount;
		internal string _hubPath;
		internal string _initialHubPath;
		internal string _transformIdentifier;
		private List<EventHandler<AttributedModifiedEventArgs>> _attributeModifiedHandlers;
		private bool _joining;

		/// <summary>
		/// Gets a value indicating whether this instance is modified.  This includes modifications throughout
		/// the entity, including child entity attributes.
		/// </summary>
		/// <value><c>true</c> if this instance is modified; otherwise, <c>false</c>.</value>
		public bool IsModified { get { return HubPathModified ? true : isModified(new HashSet<EntityData>() { this }); } }

		public bool HubPathModified { get { return _initialHubPath != _hubPath; } }

		/// <summary>
		/// Determines whether the attribute indicated by attributeName has been modified.
		/// </summary>
		/// <returns><c>true</c>, if modified was ared, <c>false</c> otherwise.</returns>
		/// <param name="attributeName">Attribute name.</param>
		public bool Modified(string attributeName)
		{
			AttributeData attributeData;
			_nameToAttribute.TryGetValue(attributeName, out attributeData);
			return attributeData == null ? false : attributeData.IsModified;
		}

		/// <summary>
		/// Adds a handler for modifications to this entity as observed by the HubInstance.  The modifications are observed either within this entity itself or any child attributes
		/// and entities contained under it.
		/// </summary>
		/// <param name="handler">Handler.</param>
		public void AddAttributeModified(EventHandler<AttributedModifiedEventArgs> handler)
		{
			if (_attributeModifiedHandlers == null)
			{
				_attributeModifiedHandlers = new List<EventHandler<AttributedModifiedEventArgs>>();
			}
			if (!_attributeModifiedHandlers.Contains(handler))
			{
				_attributeModifiedHandlers.Add(handler);
				AttributeModified += handler;
				// Each newly added handler increments the tracking count on this entity and its
				// child tree. Removal does not decrement it.
				TrackAttributeModified(true);
			}
		}

		/// <summary>
		/// Removes a modification handler.
		/// </summary>
		/// <param name="handler">Handler.</param>
		public void RemoveAttributeModified(EventHandler<AttributedModifiedEventArgs> handler)
		{
			if (_attributeModifiedHandlers?.Contains(handler) ?? false)
			{
				_attributeModifiedHandlers.Remove(handler);
				AttributeModified -= handler;
			}
		}

		/// <summary>
		/// Tells the entity to track the attribute modifications.
		/// </summary>
		/// <param name="track">If set to <c>true</c> track the attribute modified event invocations.</param>
		public void TrackAttributeModified(bool track)
		{
			trackAttributeModified(track, new HashSet<EntityData>());
		}

		/// <summary>
		/// Tracks the attribute modified event.  Typically not called directly.
		/// </summary>
		/// <param name="track">If set to <c>true</c> track.</param>
		/// <param name="trackModified">Track modified.</param>
		internal void trackAttributeModified(bool track, HashSet<EntityData> trackModified)
		{
			if (trackModified.Contains(this)) return;
			trackModified.Add(this);
			// Tracking is counted so that nested add and remove calls balance. The visited set
			// stops recursion through shared or cyclic children.
			if (track) ++_trackAttributeModifiedCount;
			else --_trackAttributeModifiedCount;
			foreach (var attribute in _attributeToName.Keys)
			{
				if (attribute is EntityAttributeData) ((EntityAttributeData)((object)attribute)).trackAttributeModified(track, trackModified);
			}
		}

		internal bool isModified(HashSet<EntityData> checkedEntities)
		{
			foreach (var kvp in _nameToAttribute)
			{
				if (kvp.Value.isModified(checkedEntities)) return true;
			}
			return false;
		}

		internal AttributeState _currentChangeState = AttributeState.Modified;

		/// <summary>
		/// New EntityData instance that has not yet been constructed.
		/// </summary>
		public EntityData()
		{
			_nameToAttribute = new Dictionary<string, AttributeData>();
			_attributeToName = new Dictionary<AttributeData, string>();
		}

		/// <summary>
		/// New EntityData instance with nothing defined.
		/// </summary>
		/// <param name="entityDef">Entity definition.</param>
		public EntityData(string entityDef)
			: this()
		{
			_entityDef = entityDef;
			_filled = true;
		}

		internal Dictionary<string, AttributeData> GetRawAttributes()
		{
			return _nameToAttribute;
		}

		internal IEnumerable<EntityData> GetAllEntities()
		{
			foreach (var a in _attributeToName.Keys)
			{
				var ear = a as EntityAttributeData;
				if (ear != null)
				{
					foreach (var e in ear.EntityDatas)
					{
						yield return e;
					}
				}
			}
		}

		/// <summary>
		/// Sets default values for attributes marked as default without make the transaction modified.
		/// This only makes sense before the EntityData is added to a transaction. If the entity
		/// is already added to a transaction, use the <see cref="alnevan.galnelio.hub.Transaction.With"/> method.
		/// </summary>
		/// <param name="onDefault">Delegate used to define defaults for this entity.</param>
		/// <returns></returns>
		public EntityData SetDefaults(Action<EntityData> onDefault)
		{
			var previousState = _currentChangeState;
			// Values set inside the callback are marked Defaulted, and fills are skipped so that
			// unsaved defaults do not load data from storage.
			_currentChangeState = AttributeState.Defaulted;
			_skipFillChecks = true;
			onDefault(this);
			_skipFillChecks = false;
			_currentChangeState = previousState;
			_filled = true;
			return this;
		}

		/// <summary>
		/// Sets initial values marked for this EntityData. Initial values do not make the transaction modified.
		/// This only makes sense before the EntityData is added to a transaction. If the entity
		/// is already added to a transaction, use the <see cref="alnevan.galnelio.hub.Transaction.With"/> method.
		/// </summary>
		/// <param name="onInitial">Marks the initial attributes.</param>
		/// <param name="markFilled">Whether to indicate that we've filled it with exactly what's in the
		/// persistense.</param>
		public EntityData SetInitial(Action<EntityData> onInitial, bool markFilled)
		{
			var previousState = _currentChangeState;
			_currentChangeState = AttributeState.Unchanged;
			_skipFillChecks = true;
			onInitial(this);
			_skipFillChecks = false;
			_currentChangeState = previousState;
			_filled = markFilled;
			return this;
		}

		/// <summary>
		/// New EntityData that is a placeholder for filling from persistense.
		/// </summary>
		/// <param name="entityDef">Entity definition.</param>
		/// <param name="id">Entity identifier.</param>
		/// <param name="instance">Entity instance.</param>
		/// <param name="instanceId">Entity instance identifier.</param>
		/// <param name="partitionId">Partition identifier.</param>
		/// <param name="domainKey">Domain key.</param>
		public EntityData(string entityDef, long id, long instance, long instanceId, long partitionId, string domainKey)
			: this()
		{
			_entityDef = entityDef;
			_id = id;
			_instance = instance;
			_instanceId = instanceId;
			_partitionId = partitionId;
			_domainKey = domainKey;
			_filled = false;
		}

		/// <summary>
		/// Sets the entity definition.
		/// </summary>
		/// <returns>The definition.</returns>
		/// <param name="entityDef">Entity definition.</param>
		public EntityData EntityDef(string entityDef)
		{
			_entityDef = entityDef;
			return this;
		}

		/// <summary>
		/// Gets the entity definition.
		/// </summary>
		/// <returns>The definition.</returns>
		public string EntityDef()
		{
			return _entityDef;
		}

		/// <summary>
		/// Gets the transform identifier.
		/// </summary>
		/// <returns>The identifier.</returns>
		public string TransformIdentifier()
		{
			return _transformIdentifier;
		}

		/// <summary>
		/// Sets the transform identifier.
		/// </summary>
		/// <returns>The identifier.</returns>
		/// <param name="transformIdentifier">Transform identifier.</param>
		public EntityData TransformIdentifier(string transformIdentifier)
		{
			_transformIdentifier = transformIdentifier;
			return this;
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <returns>The identifier.</returns>
		public long Id()
		{
			return _id;
		}

		/// <summary>
		/// Sets the identifier.  If the identifier goes from 0 (not yet persisted) to a positive integer,
		/// the entity will be marked as unfilled always.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="id">Identifier.</param>
		public EntityData Id(long id)
		{
			// An id going from 0 to a positive value means the entity now exists in storage, so it
			// is marked unfilled and later reads may fill it.
			if (_id == 0 && id > 0) _filled = false;
			_id = id;
			return this;
		}

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		public long Instance()
		{
			return _instance;
		}

		/// <summary>
		/// Sets the instance.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="instance">Instance.</param>
		public EntityData Instance(long instance)
		{
			_instance = instance;
			return this;
		}

		/// <summary>
		/// Gets the instance identifier.
		/// </summary>
		/// <returns>The instance identifier.</returns>
		public long InstanceId()
		{
			return _instanceId;
		}

		/// <summary>
		/// Sets the instance identifier.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="instanceId">Instance identifier.</param>
		public EntityData InstanceId(long instanceId)
		{
			_instanceId = instanceId;
			return this;
		}

		/// <summary>
		/// Sets the partition identifier.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="partitionId">Partition identifier.</param>
		public EntityData PartitionId(long partitionId)
		{
			_partitionId = partitionId;
			return this;
		}

		/// <summary>
		/// Gets the partition identifier.
		/// </summary>
		/// <returns>The partition identifier.</returns>
		public long PartitionId()
		{
			return _partitionId;
		}

		/// <summary>
		/// Sets the domain key.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="domainKey">Domain key.</param>
		public EntityData DomainKey(string domainKey)
		{
			_domainKey = domainKey;
			return this;
		}

		/// <summary>
		/// Gets the domain key.
		/// </summary>
		/// <returns>The domain key.</returns>
		public string DomainKey()
		{
			return _domainKey;
		}

		/// <summary>
		/// Sets the currency rate identifier.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="currencyRateId">Currency rate identifier.</param>
		public EntityData CurrencyRateId(long? currencyRateId)
		{
			_currencyRateId = currencyRateId;
			return this;
		}

		/// <summary>
		/// Gets the currency rate identifier.
		/// </summary>
		/// <returns>The currency rate identifier.</returns>
		public long? CurrencyRateId()
		{
			return _currencyRateId;
		}

		/// <summary>
		/// Gets the hub path in which this root entity was retrieved.
		/// </summary>
		/// <returns>The hub path.</returns>
		public string HubPath()
		{
			return _hubPath;
		}

		/// <summary>
		/// Sets the hub path from which it was retrieved.  This is only valid on root entities.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="hubPath">Hub path.</param>
		public EntityData HubPath(string hubPath)
		{
			_hubPath = hubPath;
			// The first non-empty path becomes the baseline for HubPathModified.
			// SetHubPathModified clears it, so any later path counts as changed.
			if (string.IsNullOrEmpty(_initialHubPath))
			{
				_initialHubPath = hubPath;
			}
			return this;
		}

		/// <summary>
		/// Sets the hub path modified.  For internal use.
		/// </summary>
		public void SetHubPathModified()
		{
			_initialHubPath = null;
		}

		/// <summary>
		/// Gets whether or not the instance has been filled with values.
		/// </summary>
		/// <returns><c>true</c>, if filled, <c>false</c> otherwise.</returns>
		public bool Filled()
		{
			return _filled;
		}

		/// <summary>
		/// Sets whether the instance is filled with values.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="filled">If set to <c>true</c> filled.</param>
		public EntityData Filled(bool filled)
		{
			_filled = filled;
			return this;
		}

		/// <summary>
		/// Lists the names that have modifications.
		/// </summary>
		/// <returns>The attribute names.</returns>
		public IEnumerable<string> ModifiedAttributeNames()
		{
			var result = new List<string>();
			foreach (var kvp in _nameToAttribute)
			{
				if (kvp.Value.IsModified) result.Add(kvp.Key);
			}
			return result;
		}

		/// <summary>
		/// Returns whether or not the attribute holds a string value.
		/// </summary>
		/// <returns><c>true</c>, if string, <c>false</c> otherwise.</returns>
		/// <param name="attributeName">Attribute name.</param>
		public bool IsString(string attributeName)
		{
			return HasAttribute(attributeName) && _nameToAttribute[attributeName] is StringAttributeData;
		}

		/// <summary>
		/// Sets a string attribute.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name.</param>
		/// <param name="value">Value.</param>
		public EntityData String(string name, string value)
		{
			AttributeData current = null;
			tryGetAttribute(name, out current, false);
			// The cast assumes an attribute already stored under this name has the same type; a
			// different type throws InvalidCastException.
			if (current == null || ((StringAttributeData)current).Value != value)
			{
				// Only set if there's an update.
				if (current == null)
				{
					// No existing attribute.  Note that we keep the initial state as null and do not create an Initial data container.
					var newAttributeData = new StringAttributeData(_currentChangeState, value, null);
					setAttributeData(name, newAttributeData);
				}
				else if (current.IsInitialValue(value))
				{
					// There's a current value, and the new value matches the initial value.
					setAttributeData(name, current.Initial);
				}
				else
				{
					// There's a current value, and the new value is different.
					var newAttributeData = new StringAttributeData(_currentChangeState, value, current as StringAttributeData);
					setAttributeData(name, newAttributeData);
				}
			}

			return this;
		}

		/// <summary>
		/// Retrieves the value of a string attribute.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="name">Name.</param>
		public string String(string name)
		{
			AttributeData attributeData;
			if (tryGetAttribute(name, out attributeData))
				return (attributeData as StringAttributeData).Value;
			return null;
		}

		/// <summary>
		/// Returns whether or not the attribute holds a DateTime value.
		/// </summary>
		/// <returns><c>true</c>, if date time, <c>false</c> otherwise.</returns>
		/// <param name="attributeName">Attribute name.</param>
		public bool IsDateTime(string attributeName)
		{
			return HasAttribute(attributeName) && _nameToAttribute[attributeName] is DateTimeAttributeData;
		}

		/// <summary>
		/// Sets the value of a DateTime attribute.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name.</param>
		/// <param name="value">Value.</param>
		public EntityData DateTime(string name, DateTime? value)
		{
			AttributeData current = null;
			tryGetAttribute(name, out current, false);
			if (current == null || ((DateTimeAttributeData)current).Value != value)
			{
				// Only set if there's an update.
				if (current == null)
				{
					// No existing attribute.  Note that we keep the initial state as null and do not create an Initial data container.
					var newAttributeData = new DateTimeAttributeData(_currentChangeState, value, null);
					setAttributeData(name, newAttributeData);
				}
				else if (current.IsInitialValue(value))
				{
					// There's a current value, and the new value matches the initial value.
					setAttributeData(name, current.Initial);
				}
				else
				{
					// There's a current value, and the new value is different.
					var newAttributeData = new DateTimeAttributeData(_currentChangeState, value, current as DateTimeAttributeData);
					setAttributeData(name, newAttributeData);
				}
			}

			return this;
		}

		/// <summary>
		/// Retrieves the value of a DateTime attribute.
		/// </summary>
		/// <returns>The time.</returns>
		/// <param name="name">Name.</param>
		public DateTime DateTime(string name)
		{
			var value = getDateTime(name);
			if (!value.HasValue) throw new NoDefinedValueAttributeException(name);
			return value.Value;
		}

		/// <summary>
		/// Retrieves the value of a DateTime attribute, or the default value of it is not set.
		/// </summary>
		/// <returns>The time or default.</returns>
		/// <param name="name">Name.</param>
		/// <param name="defaultValue">Default value.</param>
		public DateTime DateTimeOrDefault(string name, DateTime defaultValue)
		{
			var value = getDateTime(name);
			if (!value.HasValue) return defaultValue;
			return value.Value;
		}

		/// <summary>
		/// Gets the date time value or <c>null</c>.
		/// </summary>
		/// <returns>The date time.</returns>
		private DateTime? getDateTime(string name)
		{
			AttributeData attributeData;
			if (tryGetAttribute(name, out attributeData))
				return (attributeData as DateTimeAttributeData).Value;
			return null;
		}

		/// <summary>
		/// Sets the value of a boolean attribute.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name.</param>
		/// <param name="value">Value.</param>
		public EntityData Boolean(string name, bool? value)
		{
			AttributeData current = null;
			tryGetAttribute(name, out current, false);
			if (current == null || ((BooleanAttributeData)current).Value != value)
			{
				// Only set if there's an update.
				if (current == null)
				{
					// No existing attribute.  Note that we keep the initial state as null and do not create an Initial data container.
					var newAttributeData = new BooleanAttributeData(_currentChangeState, value, null);
					setAttributeData(name, newAttributeData);
				}
				else if (current.IsInitialValue(value))
				{
					// There's a current value, and the new value matches the initial value.
					setAttributeData(name, current.Initial);
				}
				else
				{
					// There's a current value, and the new value is different.
					var newAttributeData = new BooleanAttributeData(_currentChangeState, value, current as BooleanAttributeData);
					setAttributeData(name, newAttributeData);
				}
			}

			return this;
		}

		/// <summary>
		/// Returns whether or not the attribute holds a boolean value.
		/// </summary>
		/// <returns><c>true</c>, if boolean, <c>false</c> otherwise.</returns>
		/// <param name="attributeName">Attribute name.</param>
		public bool IsBoolean(string attributeName)
		{
			return HasAttribute(attributeName) && _nameToAttribute[attributeName] is BooleanAttributeData;
		}

		/// <summary>
		/// Retrieves the value of this attribute which should have a value.
		/// </summary>
		/// <returns>The boolean.</returns>
		/// <param name="name">Name of the attribute.</param>
		public bool Boolean(string name)
		{
			bool? value = getBoolean(name);
			if (!value.HasValue) throw new NoDefinedValueAttributeException(name);
			return value.Value;
		}

		/// <summary>
		/// Retrieves the value of this attribute or the passed value if the attribute is not set.
		/// </summary>
		/// <returns>The boolean or the default value if it does not exist..</returns>
		/// <param name="name">Name of the attribute.</param>
		/// <param name="defaultValue">Default value.</param>
		public bool BooleanOrDefault(string name, bool defaultValue)
		{
			bool? value = getBoolean(name);
			if (!value.HasValue) return defaultValue;
			return value.Value;
		}

		private bool? getBoolean(string name)
		{
			AttributeData attributeData;
			if (tryGetAttribute(name, out attributeData))
				return (attributeData as BooleanAttributeData).Value;
			return null;
		}

		/// <summary>
		/// Sets the value of this attribute.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name of the attribute.</param>
		/// <param name="value">Value.</param>
		public EntityData Decimal(string name, decimal? value)
		{
			AttributeData current = null;
			tryGetAttribute(name, out current, false);
			if (current == null || ((DecimalAttributeData)current).Value != value)
			{
				// Only set if there's an update.
				if (current == null)
				{
					// No existing attribute.  Note that we keep the initial state as null and do not create an Initial data container.
					var newAttributeData = new DecimalAttributeData(_currentChangeState, value, null);
					setAttributeData(name, newAttributeData);
				}
				else if (current.IsInitialValue(value))
				{
					// There's a current value, and the new value matches the initial value.
					setAttributeData(name, current.Initial);
				}
				else
				{
					// There's a current value, and the new value is different.
					var newAttributeData = new DecimalAttributeData(_currentChangeState, value, current as DecimalAttributeData);
					setAttributeData(name, newAttributeData);
				}
			}

			return this;
		}

		/// <summary>
		/// Sets the value of a currency attribute.
		/// </summary>
		/// <returns>The currency.</returns>
		/// <param name="name">Name.</param>
		/// <param name="value">Value.</param>
		public EntityData Currency(string name, decimal? value)
		{
			return Decimal(name, value);
		}

		/// <summary>
		/// Returns whether or not this attribute stores a decimal value.
		/// </summary>
		/// <returns><c>true</c>, if decimal, <c>false</c> otherwise.</returns>
		/// <param name="attributeName">Attribute name.</param>
		public bool IsDecimal(string attributeName)
		{
			return HasAttribute(attributeName) && _nameToAttribute[attributeName] is DecimalAttributeData;
		}

		/// <summary>
		/// Retrieves the value of this attribute which should have a value.
		/// </summary>
		/// <returns>The decimal.</returns>
		/// <param name="name">Name of the attribute.</param>
		public decimal Decimal(string name)
		{
			decimal? value = getDecimal(name);
			if (!value.HasValue) throw new NoDefinedValueAttributeException(name);
			return value.Value;
		}

		/// <summary>
		/// Retrives the value of the currency attribute.
		/// </summary>
		/// <returns>The currency.</returns>
		/// <param name="name">Name.</param>
		public decimal Currency(string name)
		{
			decimal? value = getCurrency(name);
			if (!value.HasValue) throw new NoDefinedValueAttributeException(name);
			return value.Value;
		}

		/// <summary>
		/// Retrieves the value of this attribute or the passed value if the attribute is not set.
		/// </summary>
		/// <returns>The decimal or the default value if it does not exist..</returns>
		/// <param name="name">Name of the attribute.</param>
		/// <param name="defaultValue">Default value.</param>
		public decimal DecimalOrDefault(string name, decimal defaultValue)
		{
			decimal? value = getDecimal(name);
			if (!value.HasValue) return defaultValue;
			return value.Value;
		}

		/// <summary>
		/// Retrieves the value of this attribute or the passed value if the attribute is not set.
		/// </summary>
		/// <returns>The currency or the default value if it does not exist..</returns>
		/// <param name="name">Name of the attribute.</param>
		/// <param name="defaultValue">Default value.</param>
		public decimal CurrencyOrDefault(string name, decimal defaultValue)
		{
			decimal? value = getCurrency(name);
			if (!value.HasValue) return defaultValue;
			return value.Value;
		}

		private decimal? getDecimal(string name)
		{
			AttributeData attributeData;
			if (tryGetAttribute(name, out attributeData))
				return (attributeData as DecimalAttributeData).Value;
			return null;
		}

		private decimal? getCurrency(string name)
		{
			return getDecimal(name);
		}

		/// <summary>
		/// Sets the value of an integer attribute.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name.</param>
		/// <param name="value">Value.</param>
		public EntityData Integer(string name, long? value)
		{
			AttributeData current = null;
			tryGetAttribute(name, out current, false);
			if (current == null || ((IntegerAttributeData)current).Value != value)
			{
				// Only set if there's an update.
				if (current == null)
				{
					// No existing attribute.  Note that we keep the initial state as null and do not create an Initial data container.
					var newAttributeData = new IntegerAttributeData(_currentChangeState, value, null);
					setAttributeData(name, newAttributeData);
				}
				else if (current.IsInitialValue(value))
				{
					// There's a current value, and the new value matches the initial value.
					setAttributeData(name, current.Initial);
				}
				else
				{
					// There's a current value, and the new value is different.
					var newAttributeData = new IntegerAttributeData(_currentChangeState, value, current as IntegerAttributeData);
					setAttributeData(name, newAttributeData);
				}
			}

			return this;
		}

		/// <summary>
		/// Returns whether or not this attribute stores an integer value.
		/// </summary>
		/// <returns><c>true</c>, if integer, <c>false</c> otherwise.</returns>
		/// <param name="attributeName">Attribute name.</param>
		public bool IsInteger(string attributeName)
		{
			return HasAttribute(attributeName) && _nameToAttribute[attributeName] is IntegerAttributeData;
		}

		/// <summary>
		/// Retrieves the value of this attribute which should have a value.
		/// </summary>
		/// <returns>The integer.</returns>
		/// <param name="name">Name of the attribute.</param>
		public long Integer(string name)
		{
			var value = getInteger(name);
			if (!value.HasValue) throw new NoDefinedValueAttributeException(name);
			return value.Value;
		}

		/// <summary>
		/// Retrieves the value of this attribute or the passed value if the attribute is not set.
		/// </summary>
		/// <returns>The integer or the default value if it does not exist..</returns>
		/// <param name="name">Name of the attribute.</param>
		/// <param name="defaultValue">Default value.</param>
		public long IntegerOrDefault(string name, long defaultValue)
		{
			long? value = getInteger(name);
			if (!value.HasValue) return defaultValue;
			return value.Value;
		}

		private long? getInteger(string name)
		{
			AttributeData attributeData;
			if (tryGetAttribute(name, out attributeData))
				return (attributeData as IntegerAttributeData).Value;
			return null;
		}

		/// <summary>
		/// Sets the value of a Guid attribute.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name.</param>
		/// <param name="value">Value.</param>
		public EntityData Guid(string name, Guid? value)
		{
			AttributeData current = null;
			tryGetAttribute(name, out current, false);
			if (current == null || ((GuidAttributeData)current).Value != value)
			{
				// Only set if there's an update.
				if (current == null)
				{
					// No existing attribute.  Note that we keep the initial state as null and do not create an Initial data container.
					var newAttributeData = new GuidAttributeData(_currentChangeState, value, null);
					setAttributeData(name, newAttributeData);
				}
				else if (current.IsInitialValue(value))
				{
					// There's a current value, and the new value matches the initial value.
					setAttributeData(name, current.Initial);
				}
				else
				{
					// There's a current value, and the new value is different.
					var newAttributeData = new GuidAttributeData(_currentChangeState, value, current as GuidAttributeData);
					setAttributeData(name, newAttributeData);
				}
			}

			return this;
		}

		/// <summary>
		/// Returns whether or not this attribute stores an Guid value.
		/// </summary>
		/// <returns><c>true</c>, if Guid, <c>false</c> otherwise.</returns>
		/// <param name="attributeName">Attribute name.</param>
		public bool IsGuid(string attributeName)
		{
			return HasAttribute(attributeName) && _nameToAttribute[attributeName] is GuidAttributeData;
		}

		/// <summary>
		/// Retrieves the value of this attribute which should have a value.
		/// </summary>
		/// <returns>The Guid.</returns>
		/// <param name="name">Name of the attribute.</param>
		public Guid Guid(string name)
		{
			Guid? value = getGuid(name);
			if (!value.HasValue) throw new NoDefinedValueAttributeException(name);
			return value.Value;
		}

		/// <summary>
		/// Retrieves the value of this attribute or the passed value if the attribute is not set.
		/// </summary>
		/// <returns>The Guid or the default value if it does not exist..</returns>
		/// <param name="name">Name of the attribute.</param>
		/// <param name="defaultValue">Default value.</param>
		public Guid GuidOrDefault(string name, Guid defaultValue)
		{
			Guid? value = getGuid(name);
			if (!value.HasValue) return defaultValue;
			return value.Value;
		}

		private Guid? getGuid(string name)
		{
			AttributeData attributeData;
			if (tryGetAttribute(name, out attributeData))
				return (attributeData as GuidAttributeData).Value;
			return null;
		}

		/// <summary>
		/// Determines whether this entity has an attribute with the specified name (even if it is marked empty).
		/// </summary>
		/// <returns><c>true</c> if has attribute the specified name; otherwise, <c>false</c>.</returns>
		/// <param name="name">Name.</param>
		public bool HasAttribute(string name)
		{
			AttributeData attributeData;
			return tryGetAttribute(name, out attributeData);
		}

		/// <summary>
		/// Determines whether the attribute indicated by name is empty.
		/// </summary>
		/// <returns><c>true</c> if this instance is attribute empty the specified name; otherwise, <c>false</c>.</returns>
		/// <param name="name">Attribute name.</param>
		/// <param name="treatEmptyStringAsEmpty">Whether to treat an empty string attribute as if it has not been defined.</param>
		public bool IsEmpty(string name, bool treatEmptyStringAsEmpty = false)
		{
			AttributeData attributeData;
			return (!tryGetAttribute(name, out attributeData) || attributeData.IsEmpty ||
					(treatEmptyStringAsEmpty && attributeData is StringAttributeData && string.IsNullOrEmpty(((StringAttributeData)attributeData).Value)));
		}

		/// <summary>
		/// Join the specified newer entity data instance to this one.
		/// </summary>
		/// <param name="newer">Newer.</param>
		/// <param name="includeEntityData">Whether or not to merge included entity data.  Typically false when joining
		/// together the results of two transforms with the same results.</param>
		/// <param name="newAttributeCurrentChangeState">For attributes that resolve as different values, whether they are presumed unchanged, defaulted, or modified.</param>
		/// <param name="setFilled">Whether to set this instance to filled if it's not already.</param>
		public void Join(EntityData newer, bool includeEntityData = true, AttributeState newAttributeCurrentChangeState = AttributeState.Unchanged, bool setFilled = true)
		{
			// Joining an instance to itself is a no-op; the _joining flag stops re-entry when
			// child entities refer back to this instance through a cycle, so each instance is
			// merged at most once per outer call.
			if (this == newer) return;
			if (_joining) return;
			_joining = true;

			// Attributes copied in during the join take newAttributeCurrentChangeState, so a join
			// from persistence defaults to Unchanged and does not count as an edit. The previous
			// state and both skip-fill flags are restored after the loop.
			AttributeState previousChangeState = _currentChangeState;
			_currentChangeState = newAttributeCurrentChangeState;
			var skipFillChecks = newer._skipFillChecks;
			var mySkipFillChecks = _skipFillChecks;
			// Fill checks are suppressed on both sides so reading attributes during the merge
			// cannot trigger a fill from the hub, which could itself call Join again.
			newer._skipFillChecks = true;
			_skipFillChecks = true;

			// Copy non-existing atttributes into target
			foreach (var kvp in newer._attributeToName.ToList())
			{
				if (kvp.Key is EntityAttributeData)
				{
					if (includeEntityData)
					{
						// Perform entity smarts by joining entities that already exist with matching entities already in target.
						EntityData[] myEntityDatas;
						EntityAttributeDataItemState[] myStates;
						getEntityItems(kvp.Value, out myEntityDatas, out myStates);
						var newEntityAttributeData = kvp.Key as EntityAttributeData;
						var mergedEntityDatas = new List<EntityData>();
						var mergedStates = new List<EntityAttributeDataItemState>();
						// Merge existing entitydatas from the new into the existing one.
						for (int i = 0; i < newEntityAttributeData.EntityDatas.Length; ++i)
						{
							var newEntityData = newEntityAttributeData.EntityDatas[i];
							var newState = newEntityAttributeData.States[i];
							// Find an existing entity with the same identifier.
							var myExistingEntityData = myEntityDatas.FirstOrDefault(e => e.Id() > 0 && e.Id() == newEntityData.Id());
							if (myExistingEntityData == null)
							{
								// Could not find it, we're just going to add it.
								mergedEntityDatas.Add(newEntityData);
								mergedStates.Add(newState);
							}
							else
							{
								// Merge the values.
								myExistingEntityData.Join(newEntityData, true, AttributeState.Unchanged, true);
								int index = 0;
								while (myEntityDatas[index] != myExistingEntityData) ++index;
								mergedEntityDatas.Add(myExistingEntityData);
								mergedStates.Add(myStates[index]);
							}
						}
						// Add any that existed but did not have a matching identifier.
						for (int i = 0; i < myEntityDatas.Length; ++i)
						{
							var myEntityData = myEntityDatas[i];
							if (myEntityData.Id() == 0)
							{
								var myState = myStates[i];
								mergedEntityDatas.Add(myEntityData);
								mergedStates.Add(myState);
							}
						}
						setEntityItems(kvp.Value, mergedEntityDatas.ToArray(), mergedStates.ToArray());
					}
				}
				else
				{
					// Only apply the new setting if this entity does not already contain it overridden.
					AttributeData attributeData = null;
					// The lookup must not fill, since filling in the middle of a join would
					// overwrite the values being merged.
					var mySkipFill = _skipFillChecks;
					_skipFillChecks = true;
					tryGetAttribute(kvp.Value, out attributeData);
					_skipFillChecks = mySkipFill;
					// A value the user has modified here wins over the newer copy; every other
					// value is taken from newer.
					if (attributeData == null || !attributeData.IsModified)
					{
						// Decide whether or not to just duplicate the newer attribute value or recreate it with the target's change type.
						if (kvp.Key.ChangeState == _currentChangeState)
						{
							// Just duplicate the attribute.
							setAttributeData(kvp.Value, kvp.Key);
						}
						else
						{
							// Construct a new attribute in the state of the target.
							var attributeDataCopy = kvp.Key.Clone(_currentChangeState);
							setAttributeData(kvp.Value, attributeDataCopy);
						}
					}
				}
			}

			newer._skipFillChecks = skipFillChecks;
			_skipFillChecks = mySkipFillChecks;
			_currentChangeState = previousChangeState;
			// Filled can only go from false to true here; a filled instance is never marked
			// unfilled by a join.
			if (!_filled && setFilled) _filled = newer._filled;
			// A join with Unchanged is treated as a fresh baseline: the newer hub path becomes the
			// initial path, and it replaces the current path only if that path had not been
			// changed locally.
			if (newAttributeCurrentChangeState == AttributeState.Unchanged)
			{
				if (_hubPath == _initialHubPath)
				{
					_hubPath = newer._hubPath;
				}
				_initialHubPath = newer._hubPath;
			}

			// Instance counters only move forward; an older instance number in newer never lowers
			// them.
			if (newer._instance > _instance) _instance = newer._instance;
			if (newer._instanceId > _instanceId) _instanceId = newer._instanceId;

			_joining = false;
		}

		/// <summary>
		/// Attributes the type of the specified attribute name.
		/// </summary>
		/// <returns>The type.</returns>
		/// <param name="attributeName">Attribute name.</param>
		public AttributeType AttributeType(string attributeName)
		{
			return _nameToAttribute[attributeName].Type;
		}

		/// <summary>
		/// Persistences the states.  For internal use.
		/// </summary>
		public IEnumerable<AttributePersistenceState> PersistenceStates()
		{
			foreach (var kvp in _nameToAttribute)
			{
				// An unsaved entity (id 0) reports every attribute as an Add. A saved one reports
				// only defaulted or modified values, and entity arrays whose contents changed.
				if (_id == 0 || kvp.Value.ChangeState == AttributeState.Defaulted || kvp.Value.ChangeState == AttributeState.Modified || (kvp.Value is EntityAttributeData && ((EntityAttributeData)kvp.Value).IsModified))
				{
					var changeType = (_id == 0) ? PersistenceType.Add : kvp.Value.PersistenceType();
					var persistenceState = new AttributePersistenceState(kvp.Key, kvp.Value.Type, changeType);
					yield return persistenceState;
				}
			}
		}

		/// <summary>
		/// Set this instance as unchanged (typically after committing).
		/// </summary>
		public void SetUnchanged()
		{
			var previous = _currentChangeState;
			_currentChangeState = AttributeState.Unchanged;
			// Iterating over a snapshot is needed because setAttributeData replaces entries in
			// _nameToAttribute inside the loop.
			foreach (var kvp in _nameToAttribute.ToList())
			{
				if (kvp.Value.ChangeState == AttributeState.Defaulted || kvp.Value.ChangeState == AttributeState.Modified)
				{
					// Cloning as Unchanged turns the committed values into the new baseline, so
					// IsModified and PersistenceStates report nothing until the next edit.
					var attributeDataCopy = kvp.Value.Clone(AttributeState.Unchanged);
					setAttributeData(kvp.Key, attributeDataCopy);
				}
			}
			_currentChangeState = previous;
		}

		/// <summary>
		/// Adds a new entity to an entity array attribute with a placeholder for creating the entity.
		/// </summary>
		/// <returns>The new entity.</returns>
		/// <param name="name">Name.</param>
		/// <param name="entityDef">Entity def.</param>
		public EntityData NewEntity(string name, string entityDef)
		{
			var result = new EntityData();
			result.EntityDef(entityDef);

			EntityData[] entityDatas;
			EntityAttributeDataItemState[] states;
			getEntityItems(name, out entityDatas, out states);

			// New arrays are built instead of growing the old ones, because the current arrays may
			// be shared with other attribute data such as the Initial copy.
			var newEntityDatas = new EntityData[entityDatas.Length + 1];
			var newStates = new EntityAttributeDataItemState[states.Length + 1];
			Array.Copy(entityDatas, newEntityDatas, entityDatas.Length);
			Array.Copy(states, newStates, states.Length);
			newEntityDatas[entityDatas.Length] = result;
			newStates[states.Length] = EntityAttributeDataItemState.Added;
			setEntityItems(name, newEntityDatas, newStates);

			return result;
		}

		/// <summary>
		/// Marks the attribute as empty.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name.</param>
		public EntityData Empty(string name)
		{
			AttributeData attribute;
			var mySkipFill = _skipFillChecks;
			_skipFillChecks = true;
			if (tryGetAttribute(name, out attribute))
			{
				if (attribute is BooleanAttributeData) this.Boolean(name, null);
				else if (attribute is DateTimeAttributeData) this.DateTime(name, null);
				else if (attribute is DecimalAttributeData) this.Decimal(name, null);
				else if (attribute is EntityAttributeData) this.Replace(name, new EntityData[0]);
				else if (attribute is GuidAttributeData) this.Guid(name, null);
				else if (attribute is IntegerAttributeData) this.Integer(name, null);
				else if (attribute is StringAttributeData) this.String(name, null);
			}
			_skipFillChecks = mySkipFill;
			return this;
		}

		/// <summary>
		/// Replaces the specified attribute's entity array with the specified entity instances.  Will not "re-add" the set of entities if they're the same ids.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="entityDatas">Entity datas.</param>
		public void Replace(string name, EntityData[] entityDatas)
		{
			var mergedEntityDatas = new List<EntityData>();
			var mergedStates = new List<EntityAttributeDataItemState>();
			AttributeData attributeData = null;
			HashSet<long> existingEntities = new HashSet<long>();
			if (tryGetAttribute(name, out attributeData))
			{
				var entityAttributeData = attributeData as EntityAttributeData;

				// Determine if there's any difference at all
				IEnumerable<long> newEntityIdentifiers = entityDatas.Select(o => o.Id()).ToList();
				IEnumerable<long> existingEntityIdentifiers = entityAttributeData.EntityDatas.Select(o => o.Id()).ToList();
				if (newEntityIdentifiers.Count() == existingEntityIdentifiers.Count())
				{
					if (!existingEntityIdentifiers.Any(o => o == 0)
						&& newEntityIdentifiers.Intersect(existingEntityIdentifiers).Count() == existingEntityIdentifiers.Count())
					{
						// same number of entities by identifier and all entities in entityAttributeData are provided
						if (!entityAttributeData.States.Any(o => o == EntityAttributeDataItemState.Removed))
						{
							// all entities already exist and have not been removed
							return;
						}
					}
				}
				// Removals are worked out against the initial (persisted) array when there is one,
				// so a child added and then replaced in the same session is simply dropped instead
				// of being marked Removed.
				var baseData = entityAttributeData.Initial != null ? entityAttributeData.Initial as EntityAttributeData : entityAttributeData;
				if (baseData.ChangeState == AttributeState.Unchanged)
				{
					for (int i = 0; i < baseData.EntityDatas.Length; ++i)
					{
						var entityData = baseData.EntityDatas[i];
						var state = baseData.States[i];
						if (entityData.Id() > 0)
						{
							// A persisted child missing from the new set is kept with state
							// Removed so that its removal can be persisted. A child present in
							// both keeps the state Existing below.
							if (!entityDatas.Any(e => e.Id() == entityData.Id()))
							{
								// Existed previously but does not exist in the newly set results.
								mergedEntityDatas.Add(entityData);
								mergedStates.Add(EntityAttributeDataItemState.Removed);
							}
							else existingEntities.Add(entityData.Id());
						}
					}
				}
			}
			else
			{
				// Replacing a missing attribute with an empty set creates nothing, so no empty
				// attribute is marked as modified.
				if (entityDatas.Length == 0) return;
			}

			// Add the entitydatas we're re-setting.
			foreach (var entityData in entityDatas)
			{
				mergedEntityDatas.Add(entityData);
				mergedStates.Add(existingEntities.Contains(entityData.Id()) ? EntityAttributeDataItemState.Existing : EntityAttributeDataItemState.Added);
			}
			setEntityItems(name, mergedEntityDatas.ToArray(), mergedStates.ToArray());
		}

		/// <summary>
		/// Adds a new entity as specified.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name.</param>
		/// <param name="entityData">Entity data.</param>
		/// <param name="state">State.</param>
		public EntityData Add(string name, EntityData entityData, EntityAttributeDataItemState state = EntityAttributeDataItemState.Added)
		{
			return Add(name, new EntityData[] { entityData }, state);
		}

		/// <summary>
		/// Adds the new entities as specified by the given EntityData objects.  All the state for
		/// these entities will start off with the same value.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name.</param>
		/// <param name="entityDatas">Entity datas.</param>
		/// <param name="state">State.</param>
		public EntityData Add(string name, EntityData[] entityDatas, EntityAttributeDataItemState state = EntityAttributeDataItemState.Added)
		{
			@add(name, entityDatas, null, state);
			return this;
		}

		private void @add(string name, EntityData[] entityDatas, EntityAttributeDataItemState[] entityStates, EntityAttributeDataItemState state)
		{
			EntityData[] newEntityDatas;
			EntityAttributeDataItemState[] newStates;
			var addCount = entityDatas.Count();
			// Null entries are rejected before any state changes, so a failed add leaves the
			// attribute untouched.
			if (entityDatas.Any(o => o == null))
			{
				throw new PlatformException($"Attempted to add a null entity to entity {Id()}:{EntityDef()} on attribute {name}");
			}
			if (_nameToAttribute.ContainsKey(name))
			{
				// There are already entities here.
				// We merge changes now for existing instances.
				// It'll be committed as changes later, but so far it's been effectively a combination of the previous and new state.
				EntityData[] virtualEntityDatas;
				EntityAttributeDataItemState[] virtualStates;
				getEntityItems(name, out virtualEntityDatas, out virtualStates);
				// Only saved children (positive id) can be merged; an unsaved child is always
				// appended.
				var idToIndex = new Dictionary<long, int>();
				for (int i = 0; i < virtualEntityDatas.Length; ++i)
				{
					var entityData = virtualEntityDatas[i];
					if (entityData.Id() > 0)
					{
						idToIndex[entityData.Id()] = i;
					}
				}
				var newCount = virtualEntityDatas.Count() + addCount;
				newEntityDatas = new EntityData[newCount];
				newStates = new EntityAttributeDataItemState[newCount];
				Array.Copy(virtualEntityDatas, newEntityDatas, virtualEntityDatas.Length);
				Array.Copy(virtualStates, newStates, virtualStates.Length);
				int offset = 0;
				for (int i = 0; i < entityDatas.Length; ++i)
				{
					var entityToAdd = entityDatas[i];
					var entityState = entityStates == null ? state : entityStates[i];
					var newEntity = entityToAdd.Id() == 0 ? true : false;
					if (!newEntity)
					{
						// Existing entity.  Merge the changes (initial ones, but they are changes because they came from not having an id to having an id).
						int index;
						if (idToIndex.TryGetValue(entityToAdd.Id(), out index))
						{
							// Adding back a child that was marked Removed revives it as Existing
							// instead of adding a second copy.
							if (newStates[index] == EntityAttributeDataItemState.Removed)
							{
								newStates[index] = EntityAttributeDataItemState.Existing;
							}
							virtualEntityDatas[index].Join(entityToAdd, true, AttributeState.Unchanged, true);
						}
						else
						{
							// Could not find the identifier, and so we will just re-add it as a new entity.
							newEntity = true;
						}
					}
					if (newEntity)
					{
						newEntityDatas[virtualEntityDatas.Length + offset] = entityToAdd;
						newStates[virtualStates.Length + offset] = entityState;
						++offset;
					}
				}
				// Each merged child takes up no new slot. Example: 3 existing children and 2
				// added, of which 1 merges, gives newCount 5 and offset 1, so the arrays are
				// trimmed to 4.
				if (newCount != offset)
				{
					// that was no-op consolidation, resize the arrays.
					Array.Resize(ref newEntityDatas, virtualEntityDatas.Length + offset);
					Array.Resize(ref newStates, virtualStates.Length + offset);
				}
			}
			else
			{
				newEntityDatas = new EntityData[addCount];
				newStates = new EntityAttributeDataItemState[addCount];
				int index = 0;
				foreach (var entityData in entityDatas)
				{
					newEntityDatas[index] = entityData;
					newStates[index] = state;
					++index;
				}
			}
			setEntityItems(name, newEntityDatas, newStates);
		}

		/// <summary>
		/// Removes the entity from the attribute.  If the entity had not been previously added to the database,
		/// it will be removed.  However if it had already been added, it will be remembered as "removed" and can
		/// be re-added.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="name">Name.</param>
		/// <param name="entityData">Entity data.</param>
		public EntityData Remove(string name, EntityData entityData)
		{
			EntityData[] entityDatas;
			EntityAttributeDataItemState[] states;
			getEntityItems(name, out entityDatas, out states);
			EntityData[] newEntityDatas;
			EntityAttributeDataItemState[] newStates;
			int removalIndex = -1;
			for (int i = 0; i < entityDatas.Length; ++i)
			{
				if (entityDatas[i].IsEqualTo(entityData))
				{
					removalIndex = i;
					break;
				}
			}
			if (removalIndex > -1)
			{
				// found it, now remove it.
				if (Id() == 0 || entityData.Id() == 0)
				{
					// No need to keep an entity around to later mark as removed, just remove it from the array.
					// This is complicated by the fact that this EntityData shares the arrays with others.
					// Therefore, we have to create a whole entirely new array.
					newEntityDatas = new EntityData[entityDatas.Length - 1];
					newStates = new EntityAttributeDataItemState[states.Length - 1];
					int index = 0;
					for (int i = 0; i < entityDatas.Length; ++i)
					{
						if (i != removalIndex)
						{
							// Just stuff it in as a non-existing entity because there's no need to remove it.
							newEntityDatas[index] = entityDatas[i];
							newStates[index] = states[i];
							++index;
						}
					}
				}
				else
				{
					// Remember that the entity was removed.
					newEntityDatas = new EntityData[entityDatas.Length];
					newStates = new EntityAttributeDataItemState[states.Length];

					for (int i = 0; i < entityDatas.Length; ++i)
					{
						var attribute = entityDatas[i];
						newEntityDatas[i] = attribute;
						if (i == removalIndex)
						{
							newStates[i] = EntityAttributeDataItemState.Removed;
						}
						else // Reset the state to the old one - in case we messed around with it by mutating the array.
						{
							newStates[i] = states[i];
						}
					}
				}
				setEntityItems(name, newEntityDatas, newStates);
			}

			return entityData;
		}

		/// <summary>
		/// Iterates entities in an entity array for the specified attribute.
		/// </summary>
		/// <returns>The entities.</returns>
		/// <param name="name">Name.</param>
		public IEnumerable<EntityData> Entities(string name, bool added = true, bool existing = true)
		{
			EntityAttributeDataItemState[] states;
			EntityData[] entityDatas;
			getEntityItems(name, out entityDatas, out states);
			for (int i = 0; i < entityDatas.Length; ++i)
			{
				// Removed children are never returned here; use Removed() to list them.
				if ((added && states[i] == EntityAttributeDataItemState.Added) || (existing && states[i] == EntityAttributeDataItemState.Existing))
					yield return entityDatas[i];
			}
		}

		/// <summary>
		/// Returns the first entity of the entity array attribute (or added or existing).
		/// </summary>
		/// <returns>The entity.</returns>
		/// <param name="name">Name.</param>
		public EntityData Entity(string name)
		{
			return Entities(name).FirstOrDefault();
		}

		/// <summary>
		/// Iterates entities in an entity array for the specified attribute.
		/// </summary>
		/// <returns>The entities.</returns>
		/// <param name="name">Name.</param>
		public IEnumerable<EntityData> Removed(string name)
		{
			EntityAttributeDataItemState[] states;
			EntityData[] entityDatas;
			getEntityItems(name, out entityDatas, out states);
			for (int i = 0; i < entityDatas.Length; ++i)
			{
				if (states[i] == EntityAttributeDataItemState.Removed)
					yield return entityDatas[i];
			}
		}

		/// <summary>
		/// Elides entities unless they're added to the keep list.  Used to remove information that is not in the commit set.
		/// </summary>
		/// <param name="keep">Keep.</param>
		public EntityData ElideEntities(List<string> keep = null)
		{
			return elideEntities("", keep);
		}

		/// <summary>
		/// Recursively elides entities joined by "." that are not in the provided keep list.
		/// </summary>
		/// <returns>This item.</returns>
		/// <param name="currentPath">Current path.</param>
		/// <param name="keep">List of fully qualified property chain names to keep, joined by "."</param>
		private EntityData elideEntities(string currentPath, List<string> keep = null)
		{
			// Paths are built as dotted chains, for example "a" then "a.b", and are matched
			// exactly against the keep list.
			if (!string.IsNullOrEmpty(currentPath)) currentPath += ".";
			foreach (var kvp in _attributeToName.Where((kvp) => kvp.Key is EntityAttributeData).ToList())
			{
				if (!kvp.Key.IsEmpty)
				{
					// With no keep list every entity array is cleared. A kept attribute recurses
					// so that its children are elided against their longer path.
					if (keep == null || !keep.Contains(currentPath + kvp.Value))
					{
						setEntityItems(kvp.Value, new EntityData[0], new EntityAttributeDataItemState[0]);
					}
					else
					{
						foreach (var entityData in ((EntityAttributeData)(kvp.Key)).EntityDatas)
						{
							entityData.elideEntities(currentPath + kvp.Value, keep);
						}
					}
				}
			}
			return this;
		}
		/// <summary>
		/// Iterates over the attributes of this entity data in no particular order.
		/// </summary>
		/// <param name="context">A context object which will be sent to the visitor.</param>
		/// <param name="visitor">Visitor.</param>
		public void VisitAttributes(object context, Action<object, EntityData, string, AttributeData> visitor)
		{
			foreach (var kvp in _attributeToName.ToList())
			{
				visitor(context, this, kvp.Value, kvp.Key);
			}
		}

		/// <summary>
		/// Goes through all top-level entity attribute arrays and calls back with their name and all constituent entities.
		/// </summary>
		public void DumpEntities(Action<string, IEnumerable<EntityData>> dumpEntities, bool skipUnfilledAttributes = false)
		{
			foreach (var attribute in _attributeToName.Where(kvp => kvp.Key is EntityAttributeData).Select(kvp => kvp.Value))
			{
				AttributeData attributeData;
				if (tryGetAttribute(attribute, out attributeData, !skipUnfilledAttributes))
				{
					dumpEntities(attribute, ((EntityAttributeData)attributeData).EntityDatas);
				}
			}
		}

		public IEnumerable<EntityData> DumpDistinctEntities(bool skipUnfilledAttributes = false)
		{
			var distinct = new HashSet<EntityData>();
			DumpEntities(
				(_, entities) =>
				{
					foreach (var entity in entities)
					{
						if (!distinct.Contains(entity))
							distinct.Add(entity);
					}
				}, skipUnfilledAttributes);
			return distinct;
		}

		private void getEntityItems(string name, out EntityData[] entityDatas, out EntityAttributeDataItemState[] states)
		{
			ensureFilled(name);
			AttributeData attributeData;
			if (tryGetAttribute(name, out attributeData))
			{
				var entityAttributeData = attributeData as EntityAttributeData;
				if (entityAttributeData == null)
				{
					throw new PlatformException(string.Format("Expected entities for attribute '{0}', but encountered '{1}'", name, attributeData.GetType().Name.ToString().Replace("AttributeData", "")));
				}
				entityDatas = entityAttributeData.EntityDatas;
				states = entityAttributeData.States;
			}
			else
			{
				entityDatas = new EntityData[0];
				states = new EntityAttributeDataItemState[0];
			}
		}

		private void setEntityItems(string name, EntityData[] entityDatas, EntityAttributeDataItemState[] states)
		{
			ensureFilled(name);
			AttributeData attributeData = null;
			tryGetAttribute(name, out attributeData);
			// Only arrays that differ from the current ones are stored, so setting identical
			// contents raises no change event.
			if (attributeData == null || !((EntityAttributeData)attributeData).EqualTo(entityDatas, states))
			{
				// Only set if there's an update.
				if (attributeData == null)
				{
					// No existing attribute data.  Note that we keep the initial state as null and do not create an Initial data container.
					var entityAttributeData = new EntityAttributeData(this, _currentChangeState, entityDatas, states, attributeData as EntityAttributeData);
					setAttributeData(name, entityAttributeData);
				}
				else if (attributeData.Initial != null && ((EntityAttributeData)attributeData.Initial).EqualTo(entityDatas, states))
				{
					// There's a current value, and the new value matches the initial value.
					setAttributeData(name, attributeData.Initial);
				}
				else
				{
					// There's a current value, and the new value is different.
					var entityAttributeData = new EntityAttributeData(this, _currentChangeState, entityDatas, states, attributeData as EntityAttributeData);
					setAttributeData(name, entityAttributeData);
				}
			}
		}

		private void setAttributeData(string name, AttributeData data)
		{
			AttributeData oldData = null;
			if (_nameToAttribute.TryGetValue(name, out oldData))
			{
				// Detach it from any parent notifications we were planning on.
				oldData.detach();
				_attributeToName.Remove(oldData);
			}
			_nameToAttribute[name] = data;
			if (data != null) _attributeToName[data] = name;
			// Events are raised only while at least one tracker is counted, and
			// onAttributeModified further restricts them to the Modified state, so defaults,
			// initial values and joins stay silent.
			if (_trackAttributeModifiedCount > 0)
			{
				onAttributeModified(name);
			}
		}

		private void onAttributeModified(string path)
		{
			if (_currentChangeState == AttributeState.Modified)
			{
				AttributeModified?.Invoke(this, new AttributedModifiedEventArgs(path, null));
			}
		}

		private void ensureFilled(string attributeName)
		{
			if (_id > 0 && !_filled)
			{
				if (_skipFillChecks) return;
			}
		}

		/// <summary>
		/// Called by collaborating EntityAttributeData instances when entity attribute data is added or removed from them.
		/// </summary>
		/// <param name="entityAttributeData">Entity attribute data.</param>
		/// <param name="path">Path.</param>
		/// <param name="notified">A set of entities that have already been notified for the same event.</param>
		internal void onAttributeModified(EntityAttributeData entityAttributeData, string path, HashSet<EntityData> notified)
		{
			// The shared notified set stops a change from being reported twice when the same
			// entity is reached through several parents or a cycle.
			if (notified != null && notified.Contains(this)) return; // Was notified as part of an earlier event.
			if (_currentChangeState == AttributeState.Modified)
			{
				if (notified == null) notified = new HashSet<EntityData>();
				notified.Add(this);
				string attributeName = _attributeToName[entityAttributeData];
				var mergedPath = string.Format("{0}.{1}", attributeName, path);
				AttributeModified?.Invoke(this, new AttributedModifiedEventArgs(mergedPath, notified));
			}
		}

		/// <summary>
		/// Ensure that this instance is filled.
		/// </summary>
		public void Fill()
		{
			if (!_filled && !_skipFillChecks && ThreadContext<HubInstance>.Current != null)
			{
				ThreadContext<HubInstance>.Current.Fill(this);
			}
		}

		/// <summary>
		/// Try to get the attribute data for the specified attribute.
		/// </summary>
		/// <returns><c>true</c>, if get attribute was successful, <c>false</c> otherwise.</returns>
		/// <param name="name">The attribute's name.</param>
		/// <param name="attributeData">If the data was there, the result.</param>
		/// <param name="tryFill">Whether to start the process of finding a fill to retrieve the instance
		/// data from persistence.  If you're just setting new values, you want to set this to false.</param>
		private bool tryGetAttribute(string name, out AttributeData attributeData, bool tryFill = true)
		{
			bool result = false;
			result = _nameToAttribute.TryGetValue(name, out attributeData);
			// A name missing from an unfilled instance may still exist in storage, so the hub on
			// the current thread fills the instance and the lookup is retried once. Without a hub,
			// or while fill checks are skipped, a miss is reported as is.
			if (!result && !_filled && !_skipFillChecks && ThreadContext<HubInstance>.Current != null && tryFill)
			{
				// Couldn't find the data.  Try looking for a fill.  Otherwise it'll be misconstrued to mean that
				// it's not there, when in fact it may be there in the backing store.
				ThreadContext<HubInstance>.Current.Fill(this);
				result = _nameToAttribute.TryGetValue(name, out attributeData);
			}
			return result;
		}

		/// <summary>
		/// Validate this entity and it's children using the specified validator.
		/// </summary>
		public bool Validate(Validator validator)
		{
			return Validate(new Validator[] { validator });
		}

		/// <summary>
		/// Validate this entity and it's children using the specified validators.  Failures are
		/// reported to the failing entity and every entity in the chain above it.
		/// </summary>
		public bool Validate(IEnumerable<Validator> validators)
		{
			var valid = true;
			foreach (var validator in validators)
			{
				// Each validator resolves its own path. Every entity that fails notifies itself
				// and then each ancestor through the chain, ending at this instance.
				ResolveWithChain(validator.Validation().EntityPath(), (chains) =>
				{
					foreach (var chain in chains)
					{
						if(!validator.IsValid(chain.EntityData))
						{
							var validationFailedEventArgs = new ValidationFailedEventArgs(validator.Validation());
							for (var link = chain; link != null; link = link.Previous)
							{
								link.EntityData.onValidationFailed(validationFailedEventArgs);
							}
							valid = false;
						}
					}
				});
			}
			return valid;
		}

		private void onValidationFailed(ValidationFailedEventArgs validationFailedEventArgs)
		{
			ValidationFailed?.Invoke(this, validationFailedEventArgs);
		}

		/// <summary>
		/// Resolve the entity or entities via path and the entity chain through which we traversed
		/// </summary>
		public void ResolveWithChain(string path, Action<IEnumerable<EntityDataChain>> onResolved)
		{
			if (string.IsNullOrEmpty(path))
			{
				onResolved(new EntityDataChain[] { new EntityDataChain(this, "", null) });
				return;
			}
			// Example: "lines.items" goes through the "lines" children of this instance and then
			// the "items" children of each of those. A segment that is missing yields nothing and
			// raises no error.
			string[] parts = path.Split('.');
			var entities = matchWithChain(parts, 0, new EntityDataChain(this, "", null));
			onResolved(entities);
		}

		/// <summary>
		/// ResolveWithChain's companion helper.
		/// </summary>
		private IEnumerable<EntityDataChain> matchWithChain(string[] parts, int partIndex, EntityDataChain current)
		{
			var segment = parts[partIndex];

			if (current.EntityData.HasAttribute(segment))
			{
				var entities = current.EntityData.Entities(segment, added: true, existing: true);

				foreach (var entityData in entities)
				{
					var targetChain = new EntityDataChain(entityData, segment, current);
					if (partIndex == parts.Length - 1)
					{
						yield return targetChain;
					}
					else
					{
						foreach (var entity in matchWithChain(parts, partIndex + 1, targetChain))
						{
							yield return entity;
						}
					}
				}
			}
		}

		/// <summary>
		/// Resolve the entity or entities via path.
		/// </summary>
		public void Resolve(string path, Action<IEnumerable<EntityData>> onResolved, bool finalSegmentIsAttribute = false, Func<int, string, IEnumerable<EntityData>> customResolver = null)
		{
			if (string.IsNullOrEmpty(path))
			{
				onResolved(new EntityData[] { this });
				return;
			}
			string[] parts = path.Split('.');
			var entities = match(parts, 0, this, finalSegmentIsAttribute, customResolver);
			onResolved(entities);
		}

		private IEnumerable<EntityData> match(string[] parts, int partIndex, EntityData relativeTo, bool finalSegmentIsAttribute, Func<int, string, IEnumerable<EntityData>> customResolver)
		{
			bool stopMatching = false;
			// The custom resolver is never asked about the last segment. A non-null result
			// replaces normal lookup for that segment, while null falls back to the attribute's
			// entities.
			if (customResolver != null && partIndex < parts.Length - 1)
			{
				// if not the terminal part of the path, attempt to provide a custom resolution strategy.
				var resolved = customResolver(partIndex, parts[partIndex]);
				if (resolved != null)
				{
					stopMatching = true;
					foreach (var instance in resolved)
					{
						foreach (var entity in match(parts, partIndex + 1, instance, finalSegmentIsAttribute, customResolver))
						{
							yield return entity;
						}
					}
				}
			}
			if(!stopMatching)
			{
				if (finalSegmentIsAttribute && partIndex == parts.Length - 1)
				{
					yield return relativeTo;
				}
				else
				{
					var segment = parts[partIndex];
					var targets = relativeTo.Entities(segment, added: true, existing: true);
					// Add support for preloading results from persistence.  Calls that are resolving values do so based on these filters.
					// This uses the `ItemsContext` on the HubInstance so that only the items selected for this path are resolved here.
					// Consequently we should be able to avoid doing "n+1" query problems to resolve metrics.
					if (ThreadContext<HubInstance>.Current?.ItemsContext != null)
					{
						// When the current hub's items context targets exactly this path prefix
						// and parent id, only the listed indexes are kept. Indexes past the end
						// are skipped.
						if (ThreadContext<HubInstance>.Current.ItemsContext.ItemsPath == string.Join(".", parts, 0, partIndex + 1) &&
							ThreadContext<HubInstance>.Current.ItemsContext.ParentId == relativeTo.Id())
						{
							var candidateEntities = targets.ToArray();
							targets = ThreadContext<HubInstance>.Current.ItemsContext.ItemIndexes.Where(index => index < candidateEntities.Length).Select(index => candidateEntities[index]);
						}
					}
					foreach (var target in targets)
					{
						if (partIndex == parts.Length - 1)
						{
							yield return target;
						}
						else
						{
							foreach (var entity in match(parts, partIndex + 1, target, finalSegmentIsAttribute, customResolver))
							{
								yield return entity;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Resolve the entity or entities via the specified path.
		/// </summary>
		/// <returns>This instance</returns>
		public IEnumerable<EntityData> ResolveEntities(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return Enumerable.Empty<EntityData>();
			}
			if (path.Contains("."))
			{
				var entities = new List<EntityData>();
				Resolve(path, (resolvedEntities) =>
				{
					entities.AddRange(resolvedEntities);
				});
				return entities;
			}
			else
			{
				return Entities(path);
			}
		}

		/// <summary>
		/// Convert this item to a string.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="alnevan.galnelio.hub.entity.EntityData"/>.</returns>
		public override string ToString()
		{
			return ToString(true, 1, new HashSet<EntityData>());
		}

		/// <summary>
		/// Converts this entity to a string.  Used for logging and debugging.
		/// </summary>
		/// <returns>The to string.</returns>
		/// <param name="verbose">If set to <c>true</c> verbose.</param>
		/// <param name="indentLevel">Indent level.</param>
		/// <param name="traversed">A list of entities already traversed to keep loops from occurring.</param>
		public string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed)
		{
			// Filling is disabled while the text is built so logging does not load related
			// entities from storage; the traversed set breaks reference cycles.
			using (var disableFill = ThreadContext<HubInstance>.Current?.DisableFill())
			{
				// Use this to keep from needing to fill all relatives just to emit the log message.
				var result = new StringBuilder();
				if (traversed.Contains(this))
				{
					result.AppendLine($"Encountered a reference to an entity being traversed at indent level {indentLevel}");
				}
				else
				{
					traversed.Add(this);
					result.AppendLine($"{EntityDef()} DomainKey: {_domainKey} Id: {_id} PartitionId: {_partitionId} Instance: {_instance} InstanceId: {_instanceId}");
					result.Indent(indentLevel);
					result.AppendLine($"HubPath: {HubPath()}");

					foreach (var key in _nameToAttribute.Keys.OrderBy(key => key))
					{
						result.Indent(indentLevel);
						var attribute = _nameToAttribute[key];
						result.Append($"{key}: ");
						result.AppendLine(attribute == null ? "(null)" : attribute.ToString(verbose, indentLevel + 1, traversed));
					}
					traversed.Remove(this);
				}
				return result.ToString();
			}
		}
		public bool IsEqualTo(EntityData entityData)
		{
			if (entityData == null)
				return false;
			// Unsaved entities are equal only if they are the same object; saved ones are equal
			// when their ids match.
			if (entityData.Id() == 0 || Id() == 0)
				return this == entityData;
			return Id() == entityData.Id();
		}

		public bool AnyInChain(IEnumerable<long> entityIds)
		{
			return entityIds.Any(IsInChain);
		}

		public bool IsInChain(long entityId)
		{
			var traversed = new HashSet<EntityData>();
			// The search covers this instance and all its descendants in any entity attribute,
			// including children marked Removed. The traversed set stops cycles.
			return Id() == entityId || isInChain(this, entityId, traversed);
		}

		private bool isInChain(EntityData entityData, long entityId, HashSet<EntityData> traversed)
		{
			if (traversed.Contains(entityData)) return false;
			traversed.Add(entityData);

			foreach (var child in entityData.GetAllEntities())
			{
				if (child.Id() == entityId)
				{
					return true;
				}
				if (isInChain(child, entityId, traversed))
				{
					return true;
				}
			}
			return false;
		}

	}
}
