/*
 * Supplies one empty IOrdered per element type T, created once when the static property is
 * initialised. Queries answer as they would for an empty list, and changes throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace alnevan.galnelio.collection
{
    public static class OrderedHelper<T>
    {
        /// <summary>
        /// A shared ordered collection that is always empty and refuses every change.
        /// </summary>
        public static IOrdered<T> Empty { get; } = new EmptyOrdered();

        private sealed class EmptyOrdered : IOrdered<T>
        {
            public int Count { get { return 0; } }
            public bool IsReadOnly { get { return true; } }

            /// <summary>
            /// Any move of an item reports false instead of throwing; among the move methods only
            /// MoveTo throws.
            /// </summary>
            public bool CanMoveUp(T t) { return false; }
            public bool Up(T t) { return false; }
            public bool CanMoveDown(T t) { return false; }
            public bool Down(T t) { return false; }
            public void MoveTo(T t, int index) { throw new NotSupportedException("The collection is empty and read-only."); }

            public void Add(T item) { throw new NotSupportedException("The collection is empty and read-only."); }
            public void Clear() { throw new NotSupportedException("The collection is empty and read-only."); }
            public bool Contains(T item) { return false; }
            /// <summary>
            /// Copies nothing and does not check its arguments.
            /// </summary>
            public void CopyTo(T[] array, int arrayIndex) { }
            public bool Remove(T item) { throw new NotSupportedException("The collection is empty and read-only."); }

            /// <summary>
            /// yield break gives a new enumerator that ends at once.
            /// </summary>
            public IEnumerator<T> GetEnumerator() { yield break; }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }
    }
}
