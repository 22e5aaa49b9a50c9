/*
 * String names for permission data; the And and Or strings equal the names of the
 * PermissionOperator members And and Or.
 */
namespace alnevan.galnelio.permission.loader
{
    public static class PermissionXml
    {
        public const string And = "And";
        public const string Name = "Name";
        public const string Operation = "Operation";
        public const string Or = "Or";
        public const string Permission = "Permission";
        public const string Permissions = "Permissions";
        /// <summary>
        /// ViewPermission and EditPermission are separate names from Permission.
        /// </summary>
        public const string ViewPermission = "ViewPermission";
        public const string EditPermission = "EditPermission";
        public const string Type = "Type";
    }
}
