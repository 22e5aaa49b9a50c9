using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.utility;
using Newtonsoft.Json;
namespace alnevan.galnelio.property
{
    /// <summary>
    /// A list of IPropertied items whose own property collections are kept as children of this
    /// object's Properties, in the same order as the items.
    /// </summary>
    [JsonObject]
    public class PropertiedCollection<T> : Propertied, IOrdered<T>, IEnumerable<T>, IEnumerable, ICollection<T> where T: IPropertied
    {
        private List<T> _backing;
        private PropertyCollection propertyCollection;
        private Func<PropertyCollection, T> _create;
        /// <summary>
        /// The base constructor sets Properties before this class's constructor body runs; this
        /// flag stops onPropertiesSet from using _backing and _create before they exist.
        /// </summary>
        private bool _constructed = false;

        #region ICollection<T> Members

        int ICollection<T>.Count
        {
            get { return this.Count(); }
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Construct a new model collection
        /// </summary>
        /// <param name="collectionName">The collection name</param>
        public PropertiedCollection(string collectionName) : this(collectionName, null)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="collectionName">The name of the collection</param>
        /// <param name="create">A function used to create an item from a data node. This is the preferred constructor.</param>
        public PropertiedCollection(string collectionName, Func<PropertyCollection, T> create) : base(collectionName)
        {
            _backing = new List<T>();
            // Without a factory, items are built through TypedActivationHelper from a
            // PropertyCollection.
            _create = create ?? TypedActivationHelper<T, PropertyCollection>.Create;
            _constructed = true;
        }

        /// <summary>
        /// Construct an imported model collection from existing data
        /// </summary>
        /// <param name="properties">The existing data</param>
        public PropertiedCollection(PropertyCollection properties) : this(properties, null)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="properties">existing data</param>
        /// <param name="create">A function used to create an item from a data node. This is the preferred constructor.</param>
        public PropertiedCollection(PropertyCollection properties, Func<PropertyCollection, T> create) : base(properties)
        {
            _backing = new List<T>();
            _create = create ?? TypedActivationHelper<T, PropertyCollection>.Create;
            _constructed = true;
            // Called again here because the base constructor's call ran while _constructed was
            // still false, so the existing child nodes were not yet turned into items.
            onPropertiesSet();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            if (_constructed)
            {
                // Each child node of Properties becomes one item, in stored order; items of
                // replaced Properties are dropped first.
                _backing.Clear();
                foreach (PropertyCollection node in Properties)
                {
                    T item = _create(node);
                    // Nodes the factory returns null for get no item, and from then on item
                    // positions and Properties positions no longer line up.
                    if (item != null)
                    {
                        _backing.Add(item);
                    }
                }
            }
        }

        #region IOrdered<T> Members

        /// <summary>
        /// Get the number of items in the collection
        /// </summary>
        /// <returns>The number of items</returns>
        public int Count() { return _backing.Count; }

        public void Add(T item)
        {
            // Properties is updated first and _backing second, so that order is kept in both
            // lists.
            Properties.Add(item.Properties);
            _backing.Add(item);

        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        public void Clear()
        {
            Properties.Clear();
            _backing.Clear();
        }

        public bool Contains(T item)
        {
            return _backing.Contains(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _backing.GetEnumerator();
        }

        /// <summary>
        /// The same index is used for Properties and _backing, so both must hold the same number of
        /// entries in the same order.
        /// </summary>
        public void InsertRange(int index, IEnumerable<T> collection)
        {
            Properties.InsertRange(index, collection.Select(i=>i.Properties));
            _backing.InsertRange(index, collection);
        }

        public bool Remove(T item)
        {
            // Removing the property node only after the item was found leaves Properties unchanged
            // when the item is absent.
            bool ret = _backing.Remove(item);
            if (ret)
            {
                Properties.Remove(item.Properties);
            }
            return ret;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _backing.GetEnumerator();
        }

        #endregion

        #region IOrdered<T> Members

        /// <summary>
        /// False for the first item and also for items not in the list, since IndexOf then gives
        /// -1.
        /// </summary>
        public bool CanMoveUp(T t) { return (_backing.IndexOf(t) > 0); }

        /// <summary>
        /// Returns false when t is already first; throws if t is not in the collection.
        /// </summary>
        public bool Up(T t)
        {
            int index = _backing.IndexOf(t);
            if (index < 0)
            {
                throw new ArgumentException("ut is not present in the collection");
            }
            int newIndex = index - 1;
            if (newIndex >= 0)
            {
                _backing.RemoveAt(index);
                _backing.Insert(newIndex, t);

                // Moving by the same index in Properties relies on item positions matching
                // Properties positions.
                Properties.RemoveAt(index);
                Properties.Insert(newIndex, t.Properties);

                return true;
            }

            return false;
        }

        /// <summary>
        /// True for items not in the list: IndexOf gives -1, which is less than Count - 1 whenever
        /// the list has any items.
        /// </summary>
        public bool CanMoveDown(T t) { return (_backing.IndexOf(t) < (_backing.Count - 1)); }

        /// <summary>
        /// Returns false when t is already last; throws if t is not in the collection.
        /// </summary>
        public bool Down(T t)
        {
            int index = _backing.IndexOf(t);
            if (index < 0)
            {
                throw new ArgumentException("t is not present in the collection");
            }
            int newIndex = index + 1;
            if (newIndex < _backing.Count)
            {
                _backing.RemoveAt(index);
                _backing.Insert(newIndex, t);

                Properties.RemoveAt(index);
                Properties.Insert(newIndex, t.Properties);

                return true;
            }

            return false;

        }

        /// <summary>
        /// The index is checked against Count before removal, and the insert happens after removal,
        /// when the list is one shorter, so only 0 to Count - 1 are accepted. For example, with 3 items,
        /// index 3 is refused before anything is removed.
        /// </summary>
        public void MoveTo(T t, int index)
        {
            if (index < 0 || index >= _backing.Count)
            {
                throw new IndexOutOfRangeException("index");
            }
            int i = _backing.IndexOf(t);
            if (i < 0)
            {
                throw new ArgumentException("t is not present in the collection");
            }
            _backing.RemoveAt(i);
            _backing.Insert(index, t);

            Properties.RemoveAt(i);
            Properties.Insert(index, t.Properties);
        }
        

        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            _backing.CopyTo(array, arrayIndex);
        }
        #endregion
    }
}
