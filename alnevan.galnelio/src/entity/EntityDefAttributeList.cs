/*
 * Keeps an ordered list of attribute definitions alongside four lookups: by name, by data type, by
 * attribute type, and a set of names. Add, Remove and Clear update all five together. They stay
 * consistent only if callers go through these methods and do not change an attribute's Name,
 * DataType or Type while it is stored. Names are unique: adding an attribute whose name is already
 * present takes the old one out first. Name lookups accept a composite name and reduce it to its
 * local part with ObjectNameHelper before searching.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.dictionary;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity
{
    public class EntityDefAttributeList : IEnumerable<EntityDefAttribute>, ICollection<EntityDefAttribute>
    {
        private Dictionary<string, EntityDefAttribute> _attributeDefsByName;
        private MultiValueDictionary<EntityAttributeDataType, EntityDefAttribute> _attributeDefsByDataType;
        private MultiValueDictionary<EntityAttributeType, EntityDefAttribute> _attributeDefsByType;
        private List<EntityDefAttribute> _attributeDefs;
        private HashSet<string> _attributeNames;

        /// <summary>
        /// Count and IsReadOnly are explicit interface members, reachable only through an
        /// ICollection&lt;EntityDefAttribute&gt; reference.
        /// </summary>
        int ICollection<EntityDefAttribute>.Count
        {
            get { return _attributeDefs.Count; }
        }

        bool ICollection<EntityDefAttribute>.IsReadOnly
        {
            get { return false; }
        }

        public EntityDefAttributeList()
        {
            _attributeDefs = new List<EntityDefAttribute>();
            _attributeDefsByName = new Dictionary<string, EntityDefAttribute>();
            _attributeDefsByDataType = new MultiValueDictionary<EntityAttributeDataType, EntityDefAttribute>();
            _attributeDefsByType = new MultiValueDictionary<EntityAttributeType, EntityDefAttribute>();
            _attributeNames = new HashSet<string>();
        }

        /// <summary>
        /// Copies each attribute through its copy constructor and adds it in order, so the new list
        /// shares no attribute objects with the source.
        /// </summary>
        public EntityDefAttributeList(EntityDefAttributeList attributeDefs)
            : this()
        {
            foreach (EntityDefAttribute attributeDef in attributeDefs)
            {
                this.Add(new EntityDefAttribute(attributeDef));
            }
        }

        /// <summary>
        /// A replacement goes to the end of the ordered list, not to the old position: with A and B
        /// stored, adding a new A leaves B followed by the new A. A null Name makes the dictionary
        /// lookup throw ArgumentNullException before anything changes.
        /// </summary>
        public void Add(EntityDefAttribute entityDefAttribute)
        {
            if (_attributeDefsByName.ContainsKey(entityDefAttribute.Name))
            {
                EntityDefAttribute attributeDef = this.Get(entityDefAttribute.Name);
                Remove(attributeDef);
            }

            _attributeDefs.Add(entityDefAttribute);
            _attributeDefsByName[entityDefAttribute.Name] = entityDefAttribute;
            _attributeDefsByDataType.Add(entityDefAttribute.DataType, entityDefAttribute);
            _attributeDefsByType.Add(entityDefAttribute.Type, entityDefAttribute);
            _attributeNames.Add(entityDefAttribute.Name);
        }

        public void Clear()
        {
            _attributeDefs.Clear();
            _attributeDefsByName.Clear();
            _attributeDefsByDataType.Clear();
            _attributeDefsByType.Clear();
            _attributeNames.Clear();
        }

        public void Remove(EntityDefAttribute entityDefAttribute)
        {
            // List.Remove compares references, so the instance held under this name is looked up
            // first; a different instance with the same name then takes the stored one out of
            // the ordered list as well as the lookups.
            EntityDefAttribute storedAttributeDef;
            if (_attributeDefsByName.TryGetValue(entityDefAttribute.Name, out storedAttributeDef))
            {
                entityDefAttribute = storedAttributeDef;
            }
            _attributeDefs.Remove(entityDefAttribute);
            _attributeDefsByName.Remove(entityDefAttribute.Name);
            _attributeDefsByDataType.RemoveValue(entityDefAttribute.DataType, entityDefAttribute);
            _attributeDefsByType.RemoveValue(entityDefAttribute.Type, entityDefAttribute);
            _attributeNames.Remove(entityDefAttribute.Name);
        }

        public EntityDefAttribute Get(string name)
        {
            EntityDefAttribute entityDefAttribute;

            // A composite name is reduced to its object-name part by ObjectNameHelper; a plain
            // name is used as given. Returns null when nothing is stored under the resulting name.
            string localName = ObjectNameHelper.IsCompositeName(name) ? ObjectNameHelper.GetObjectNameFromRefValue(name) : name;
            _attributeDefsByName.TryGetValue(localName, out entityDefAttribute);

            return entityDefAttribute;
        }

        public Boolean Has(string name)
        {
            string localName = ObjectNameHelper.IsCompositeName(name) ? ObjectNameHelper.GetObjectNameFromRefValue(name) : name;
            Boolean has = _attributeDefsByName.ContainsKey(localName);
            return has;
        }

        public Boolean Has(EntityAttributeDataType dataType)
        {
            Boolean has = _attributeDefsByDataType.HasValues(dataType);
            return has;
        }

        public Boolean Has(EntityAttributeType type)
        {
            Boolean has = _attributeDefsByType.HasValues(type);
            return has;
        }

        /// <summary>
        /// Returns the internal set itself rather than a copy, so it reflects later adds and
        /// removes and has no defined order. Enumerate the list itself to get insertion order.
        /// </summary>
        public IEnumerable<String> GetNames()
        {
            return _attributeNames;
        }

        public IEnumerable<EntityDefAttribute> Get(EntityAttributeDataType dataType)
        {
            return _attributeDefsByDataType[dataType];
        }

        public IEnumerable<EntityDefAttribute> Get(EntityAttributeType type)
        {
            return _attributeDefsByType[type];
        }

        public IEnumerator<EntityDefAttribute> GetEnumerator()
        {
            return _attributeDefs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _attributeDefs.GetEnumerator();
        }

        /// <summary>
        /// Matches by name only, so a different instance with the same name counts as contained.
        /// </summary>
        bool ICollection<EntityDefAttribute>.Contains(EntityDefAttribute item)
        {
            return Has(item.Name);
        }

        void ICollection<EntityDefAttribute>.CopyTo(EntityDefAttribute[] array, int arrayIndex)
        {
            _attributeDefs.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Always reports true, whether or not an entry with that name was stored.
        /// </summary>
        bool ICollection<EntityDefAttribute>.Remove(EntityDefAttribute item)
        {
            Remove(item);
            return true;
        }
    }
}
