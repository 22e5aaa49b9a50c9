using System.Reflection;

namespace alnevan.galnelio.utility
{
    public static class ObjectHelper
    {
        /// <summary>
        /// Reads a public instance property (or field) by name, following a dotted path such as
        /// "Key.Id". A null object or a missing member gives null.
        /// </summary>
        public static object GetPropertyValue(object obj, string propertyName)
        {
            if (obj == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            object current = obj;
            foreach (var part in propertyName.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }

                var type = current.GetType();
                var property = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    current = property.GetValue(current, null);
                    continue;
                }

                var field = type.GetField(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (field == null)
                {
                    return null;
                }

                current = field.GetValue(current);
            }

            return current;
        }
    }
}
