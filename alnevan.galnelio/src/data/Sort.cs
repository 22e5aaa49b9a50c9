using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// One ordering of a data source: the field, its direction and its data type.
    /// </summary>
    public class Sort
    {
        public enum SortOrder
        {
            Ascending,
            Descending
        }

        public string FieldName { get; set; }
        public SortOrder Direction { get; set; }
        public EntityAttributeDataType DataType { get; set; }

        public Sort()
        {
            DataType = EntityAttributeDataType.Default;
        }

        public Sort(Sort sort)
        {
            FieldName = sort.FieldName;
            Direction = sort.Direction;
            DataType = sort.DataType;
        }

        /// <summary>
        /// "DESC" or "Descending" (any case) gives Descending; anything else Ascending.
        /// </summary>
        public static SortOrder ParseSortOrder(string sortOrder)
        {
            if (!string.IsNullOrEmpty(sortOrder)
                && (string.Equals(sortOrder.Trim(), "DESC", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(sortOrder.Trim(), "Descending", StringComparison.OrdinalIgnoreCase)))
            {
                return SortOrder.Descending;
            }

            return SortOrder.Ascending;
        }
    }
}
