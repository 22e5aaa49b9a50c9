/*
 * Per-attribute highlight of a search hit: the attribute's id and name, its score and the matching
 * text snippets.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.fulltextindex
{
    public class FullTextIndexHighlight
    {
        //------------
        // constructor
        //------------
        public FullTextIndexHighlight()
        {
            // The snippet list starts empty, so callers can add to it without a null check.
            TextSnippets = new List<string>();
        }

        public long EntityAttributeId { get; set; }
        public string EntityAttributeName { get; set; }
        public decimal Score { get; set; }
        public List<string> TextSnippets { get; set; }

    }
}
