using System;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Splits and joins composite object names of the form "AppName.ObjectName" (for example
    /// "alnevan_Task.alnevan_Task"). A name without a dot is a plain object name.
    /// </summary>
    public static class ObjectNameHelper
    {
        private const char Separator = '.';

        public static bool IsCompositeName(string name)
        {
            return !string.IsNullOrEmpty(name) && name.IndexOf(Separator) > 0;
        }

        /// <summary>
        /// The part after the first dot; a plain name is returned as it is.
        /// </summary>
        public static string GetObjectNameFromCompositeName(this string compositeName)
        {
            if (!IsCompositeName(compositeName))
            {
                return compositeName;
            }

            return compositeName.Substring(compositeName.IndexOf(Separator) + 1);
        }

        /// <summary>
        /// The application part of a reference "AppName.ObjectName"; a plain name has none and
        /// gives an empty string.
        /// </summary>
        public static string GetAppNameFromRefValue(this string refValue)
        {
            if (!IsCompositeName(refValue))
            {
                return string.Empty;
            }

            return refValue.Substring(0, refValue.IndexOf(Separator));
        }

        public static string GetObjectNameFromRefValue(this string refValue)
        {
            return GetObjectNameFromCompositeName(refValue);
        }

        /// <summary>
        /// Joins appName and objectName with a dot; with no appName the object name stands alone.
        /// </summary>
        public static string CreateCompositeObjectName(string appName, string objectName)
        {
            if (string.IsNullOrEmpty(appName))
            {
                return objectName;
            }

            return appName + Separator + objectName;
        }

        /// <summary>
        /// The part after the last dot, so "Lines.Item.Code" gives "Code".
        /// </summary>
        public static string GetLastNamedPart(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            return name.Substring(name.LastIndexOf(Separator) + 1);
        }

        public static string[] GetNamedParts(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return new string[0];
            }

            return name.Split(Separator);
        }

        /// <summary>
        /// Compares two names without regard to case.
        /// </summary>
        public static bool NamesAreEqual(string name1, string name2)
        {
            return string.Equals(name1, name2, StringComparison.OrdinalIgnoreCase);
        }
    }
}
