using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.utility
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Converts every item with convert and returns the results as a new list.
        /// </summary>
        public static List<TOut> ToList<TIn, TOut>(this IEnumerable<TIn> source, Func<TIn, TOut> convert)
        {
            return source.Select(convert).ToList();
        }
    }
}
