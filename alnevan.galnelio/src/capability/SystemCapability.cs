/*
 * Builds a nested tree of capability names and their setting keys, reached by paths such as
 * SystemCapability.Core.ChildEntityDef.CapabilityName, whose value is
 * "alnevan_Core.ChildEntityDef". Each CapabilityName joins the group name and the def name with a
 * dot after the same underscore prefix.
 */
namespace alnevan.galnelio.capability {
    public static class SystemCapability {
        public static class Core {
            public static class ChildEntityDef {
                public const string CapabilityName = "alnevan_Core.ChildEntityDef";

                public static class Setting {
                    public const string ParentAttributeName = "ParentAttributeName";
                }
            }

            /// <summary>
            /// The setting key points the opposite way from the class name: ParentEntityDef's
            /// setting is ChildAttributeName, and ChildEntityDef's is ParentAttributeName.
            /// </summary>
            public static class ParentEntityDef {
                public const string CapabilityName = "alnevan_Core.ParentEntityDef";

                public static class Setting {
                    public const string ChildAttributeName = "ChildAttributeName";
                }
            }
        }
        
        public static class Cost {
            public static class CostItemEntityDef {
                public const string CapabilityName = "alnevan_Cost.CostItemEntityDef";

                public static class Setting {
                    public const string CostUnits = "CostUnits";
                }
            }
        }
    }
}
