/*
 * Fluent helper for adding one sort key. It holds a path, a callback that receives the new Sort
 * and the object to return afterwards. Ascending or Descending creates the Sort, hands it to the
 * callback and returns the continuation so a chain of calls can go on.
 */
using System;

namespace alnevan.galnelio.hub.query.sort
{
    public class SortBuilder<T>
    {
        private T _continuation;
        private Action<Sort> _addSort;
        private string _path;

        public SortBuilder(T continuation, Action<Sort> addSort, string path)
        {
            _continuation = continuation;
            _addSort = addSort;
            _path = path;
        }

        /// <summary>
        /// Each call adds a new Sort, so calling both methods on one builder adds two keys for the
        /// same path.
        /// </summary>
        public T Ascending()
        {
            var sort = new Sort(_path, SortDirection.Ascending);
            _addSort(sort);
            return _continuation;
        }

        public T Descending()
        {
            var sort = new Sort(_path, SortDirection.Descending);
            _addSort(sort);
            return _continuation;
        }
    }
}
