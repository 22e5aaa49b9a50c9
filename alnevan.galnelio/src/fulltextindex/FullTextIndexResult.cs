using System.Collections.Generic;

namespace alnevan.galnelio.fulltextindex
{
    /// <summary>
    /// One entity's search hit: its id, the best score among its matches and the per-attribute
    /// highlights.
    /// </summary>
    public class FullTextIndexResult
    {
        //------------
        // constructor
        //------------
        public FullTextIndexResult()
        {
            // The highlight list starts empty rather than null.
            HightlightList = new List<FullTextIndexHighlight>();
        }

        public long EntityId { get; set; }
        public decimal MaxScore { get; set; }
        public List<FullTextIndexHighlight> HightlightList { get; set; }
    }
}
