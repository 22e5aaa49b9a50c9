/*
 * Holds the name strings for auto-number configurations, each equal to its constant's name. Prefix
 * and Suffix mirror each other, and each has its own Conditional and DependencyPaths name.
 */
using System;

namespace alnevan.galnelio.autonumber.loader {
    public static class AutoNumberXml {
        /// <summary>
        /// AllowDuplicates is plural here, while AppRoleXml.AllowDuplicate is singular; the two
        /// texts differ by one letter and do not match.
        /// </summary>
        public const string AllowDuplicates = "AllowDuplicates";
        public const string AutoNumberConfiguration = "AutoNumberConfiguration";
        public const string AutoNumberConfigurations = "AutoNumberConfigurations";
        public const string DisplayName = "DisplayName";
        public const string EntityAutoNumberConfiguration = "EntityAutoNumberConfiguration";
        public const string EntityDefAttributeName = "EntityDefAttributeName";
        public const string EntityDefName = "EntityDefName";
        public const string Key = "Key";
        public const string Label = "Label";
        public const string CurrentValue = "CurrentValue";
        public const string ListName = "ListName";
        public const string Prefix = "Prefix";
        public const string PrefixConditional = "PrefixConditional";
        public const string ShareNumberInChildPartitions = "ShareNumberInChildPartitions";
        public const string StartingNumber = "StartingNumber";
        public const string Suffix = "Suffix";
        public const string SuffixConditional = "SuffixConditional";
        public const string Type = "Type";
        public const string Width = "Width";
        /// <summary>
        /// UseParentAsSeed and ParentEntityAttribute are two separate keys placed together.
        /// </summary>
        public const string UseParentAsSeed = "UseParentAsSeed";
        public const string ParentEntityAttribute = "ParentEntityAttribute";
        public const string ValidationRegularExpression = "ValidationRegularExpression";
        public const string ValidationLabel = "ValidationLabel";
        public const string PrefixDependencyPaths = "PrefixDependencyPaths";
        public const string SuffixDependencyPaths = "SuffixDependencyPaths";
        /// <summary>
        /// DependencyPath is the single form next to PrefixDependencyPaths and
        /// SuffixDependencyPaths, and DependencyRelationships is a key of its own.
        /// </summary>
        public const string DependencyPath = "DependencyPath";
        public const string DependencyRelationships = "DependencyRelationships";
    }
}
