using System.Collections.Generic;

namespace alnevan.galnelio.autonumber
{
    /// <summary>
    /// Contains the paths and values of suggested autonumber fields.
    /// Can be used in tracking and resolving suggested autonumber values that have been suggested across
    /// entity partition space.
    /// </summary>
    public class SuggestedAutoNumberPath
    {
        /// <summary>
        /// Contains the autonumber attribute path and it's suggested value
        /// </summary>
        public Dictionary<string, string> Suggested { get; set; }

        /// <summary>
        /// The dictionary uses the default string comparer, so two paths differing only in case
        /// count as separate entries.
        /// </summary>
        public SuggestedAutoNumberPath()
        {
            Suggested = new Dictionary<string, string>();
        }

        /// <summary>
        /// Copies entries into a new dictionary, so later changes to either instance do not affect
        /// the other. The values are strings, so nothing further is shared.
        /// </summary>
        public SuggestedAutoNumberPath(SuggestedAutoNumberPath suggestedAutoNumberPath)
        {
            Suggested = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> suggestedAutoNumber in suggestedAutoNumberPath.Suggested)
            {
                Suggested.Add(suggestedAutoNumber.Key, suggestedAutoNumber.Value);
            }
        }

        /// <summary>
        /// Merges the two SuggestedAutoNumbers and updates the current isntance with the results
        /// </summary>
        /// <param name="path">Path the merge with this instance</param>
        public void Merge(SuggestedAutoNumberPath path)
        {
            foreach (KeyValuePair<string, string> suggestedAutoNumber in path.Suggested)
            {
                if (!Suggested.ContainsKey(suggestedAutoNumber.Key))
                {
                    Suggested.Add(suggestedAutoNumber.Key, suggestedAutoNumber.Value);
                }
            }
        }
    }
}
