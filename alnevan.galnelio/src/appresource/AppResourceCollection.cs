using System.Collections;
using System.Collections.Generic;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;

namespace alnevan.galnelio.appresource
{
    /// <summary>
    /// Represents collection of AppResources
    /// </summary>
    /// <typeparam name="T">type of collected AppResources</typeparam>
    public class AppResourceCollection<T> : AppResourceBase, IEnumerable<T>, ICollection<T>
    {
        /// <summary>
        /// App resources of this collection
        /// </summary>
        protected List<T> _appResources;

        /// <summary>
        /// Default constructor
        /// </summary>
        public AppResourceCollection()
        {
            // A fresh collection always has a non-null, empty item list.
            _appResources = new List<T>();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="appResourceCollection">collection to copy from</param>
        public AppResourceCollection(AppResourceCollection<T> appResourceCollection)
          : base(appResourceCollection)
        {
            // The copy constructor copies only the base resource fields; items of the source are
            // not copied, so the new collection starts empty.
            _appResources = new List<T>();
        }

        /// <summary>
        /// Add AppResource to the collection
        /// </summary>
        /// <param name="appResource">AppResource to be added</param>
        public void Add(T appResource)
        {
            // Duplicates and null items are accepted; List<T> does no checking.
            _appResources.Add(appResource);    
        }

        /// <summary>
        /// Remove the selected AppResource
        /// </summary>
        /// <param name="appResource">AppResource to be removed</param>
        /// <returns>true if item was successfully removed; otherwise, false</returns>
        public bool Remove(T appResource)
        {
            // Removes only the first equal item; returns false when none matches.
            return _appResources.Remove(appResource);
        }

        /// <summary>
        /// Remove all inner items
        /// </summary>
        public void RemoveAll()
        {
            // Alias for Clear, kept for callers using this name.
            Clear();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the collection</returns>
        public IEnumerator<T> GetEnumerator()
        {
            return _appResources.GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration defers to the same list enumerator as the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _appResources.GetEnumerator();
        }

        /// <summary>
        /// Removes all items from the collection
        /// </summary>
        public void Clear()
        {
            _appResources.Clear();
        }

        /// <summary>
        /// Gets the number of items
        /// </summary>
        public int Count
        {
            get { return _appResources.Count; }
        }

        /// <summary>
        /// Gets whether the collection is read-only
        /// </summary>
        public bool IsReadOnly
        {
            // Always writable; Add and Remove are never blocked.
            get { return false; }
        }

        /// <summary>
        /// Determines if the collection contains a specified value
        /// </summary>
        /// <param name="item">value to be checked</param>
        /// <returns>True if collection contains the specified value</returns>
        public bool Contains(T item)
        {
            return _appResources.Contains(item);
        }

        /// <summary>
        /// Copy all the items to an Array, starting from the specified array index
        /// </summary>
        /// <param name="array">destination array</param>
        /// <param name="arrayIndex">starting from index</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            // List<T>.CopyTo throws when the array is too small from arrayIndex on.
            _appResources.CopyTo(array, arrayIndex);
        }
    }
}
