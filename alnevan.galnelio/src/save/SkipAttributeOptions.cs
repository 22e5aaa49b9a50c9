/*
 * Holds the allow and deny name sets that SaveOptions.SkipAttribute consults, kept separately for
 * Entity-typed (complex) and other (simple) attributes.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.save
{
    public class SkipAttributeOptions
    {
        public bool DenyComplexAttributesUnlessAccepted { get; set; }
        public HashSet<string> AcceptedComplexAttributes { get; set; }
        public HashSet<string> DeniedComplexAttributes { get; set; }
        public bool DenySimpleAttributesUnlessAccepted { get; set; }
        public HashSet<string> AcceptedSimpleAttributes { get; set; }
        public HashSet<string> DeniedSimpleAttributes { get; set; }

        /// <summary>
        /// All four sets start empty, so lookups do not hit null and, with both flags false, no
        /// attribute is skipped by default.
        /// </summary>
        public SkipAttributeOptions()
        {
            AcceptedComplexAttributes = new HashSet<string>();
            AcceptedSimpleAttributes = new HashSet<string>();
            DeniedComplexAttributes = new HashSet<string>();
            DeniedSimpleAttributes = new HashSet<string>();
        }
    }
}
