using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.ui.action
{
    /// <summary>
    /// A set of TargetType values kept as dictionary keys, so adding a duplicate leaves one entry.
    /// Enumeration order follows the dictionary and is not guaranteed to match insertion order.
    /// </summary>
    public class TargetTypeCollection : IEnumerable<TargetType>
    {
        protected Dictionary<TargetType, TargetType> _targetTypes;

        public TargetTypeCollection()
        {
            _targetTypes = new Dictionary<TargetType, TargetType>();
        }

        public TargetTypeCollection(IEnumerable<TargetType> targetTypes)
        {
            _targetTypes = new Dictionary<TargetType, TargetType>();
            foreach (TargetType targetType in targetTypes)
            {
                _targetTypes[targetType] = targetType;
            }
        }

        /// <summary>
        /// Copies by enumerating the other set into a new dictionary, so later changes to either
        /// set do not affect the other.
        /// </summary>
        public TargetTypeCollection(TargetTypeCollection targetTypeCollection) : this((IEnumerable<TargetType>)targetTypeCollection) {}

        /// <summary>
        /// Gets the TargetType element count.
        /// </summary>
        public int Count
        {
            get { return _targetTypes.Count; }
        }

        /// <summary>
        /// Returns true if the TargetType set contains the given
        /// TargetType.
        /// </summary>
        /// <param name="targetType">The TargetType to test for.</param>
        /// <returns>true if the TargetType set contains the given
        /// TargetType
        /// </returns>
        public Boolean HasTargetType(TargetType targetType)
        {
            return _targetTypes.ContainsKey(targetType);
        }

        /// <summary>
        /// Adds the specified TargetType to the set if it isn't already
        /// in the set
        /// </summary>
        /// <param name="targetType">The TargetType to add to the set.</param>
        public virtual void Add(TargetType targetType)
        {
            // The indexer assignment overwrites an existing key instead of throwing, which is what
            // makes Add safe to call with duplicates.
            _targetTypes[targetType] = targetType;
        }

        /// <summary>
        /// Removes the specified TargetType from the set if it is
        /// in the set
        /// </summary>
        /// <param name="targetType">The TargetType to remove from the set.</param>
        public void Remove(TargetType targetType)
        {
            // Removing a value that is not in the set does nothing.
            _targetTypes.Remove(targetType);
        }

        /// <summary>
        /// Clears out the collection of TargetType types
        /// </summary>
        public virtual void Clear()
        {
            _targetTypes.Clear();
        }

        /// <summary>
        /// GetEnumerator method for the Enumerable interface.
        /// </summary>
        /// <returns>An Ienumeration containing the TargetType
        /// types defined at this level.</returns>
        public IEnumerator<TargetType> GetEnumerator()
        {
            return _targetTypes.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// ToString overload returns list of TargetType from collection
        /// in the form of "TargetType1","TargetType2",etc.
        /// </summary>
        /// <returns>List of TargetType names with commas</returns>
        public override String ToString()
        {
            // For example, a set holding Default gives "Default" in quotes; further entries are
            // joined by commas with no spaces.
            StringBuilder targetTypeList = new StringBuilder();

            foreach (TargetType targetType in this)
            {
                if (targetTypeList.Length > 0)
                {
                    targetTypeList.Append(",");
                }
                targetTypeList.Append("\"" + targetType.ToString() + "\"");
            }

            return targetTypeList.ToString();
        }
    }
}
