/*
 * Holds suggested values in two levels: Paths maps a path to a SuggestedAutoNumberPath, whose
 * Suggested dictionary maps a client id to its value. The copy constructor copies each inner
 * dictionary.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.autonumber
{
    public class SuggestedAutoNumbers
    {
        public Dictionary<string, SuggestedAutoNumberPath> Paths { get; set; }

        public SuggestedAutoNumbers()
        {
            Paths = new Dictionary<string, SuggestedAutoNumberPath>();
        }

        public SuggestedAutoNumbers(SuggestedAutoNumbers suggestedAutoNumbers)
        {
            Paths = new Dictionary<string, SuggestedAutoNumberPath>();
            foreach (KeyValuePair<string, SuggestedAutoNumberPath> pathEntry in suggestedAutoNumbers.Paths)
            {
                SuggestedAutoNumberPath path = new SuggestedAutoNumberPath(pathEntry.Value);
                Paths.Add(pathEntry.Key, path);
            }
        }

        /// <summary>
        /// Unseen paths are copied in, and for a path both sets hold, an entry already here wins.
        /// So p {c1: 5} merged with p {c1: 7, c2: 8} gives p {c1: 5, c2: 8}.
        /// </summary>
        public void Merge(SuggestedAutoNumbers suggestedAutoNumbers)
        {
            foreach (KeyValuePair<string, SuggestedAutoNumberPath> path in suggestedAutoNumbers.Paths)
            {
                if (Paths.ContainsKey(path.Key))
                {
                    Paths[path.Key].Merge(path.Value);
                }
                else
                {
                    SuggestedAutoNumberPath newpath = new SuggestedAutoNumberPath(path.Value);
                    Paths.Add(path.Key, newpath);
                }
            }
        }

        /// <summary>
        /// Unlike Merge, this overwrites an existing value for the same path and clientId. It
        /// creates the path entry when it is absent.
        /// </summary>
        public void Add(string path, string clientId, string value)
        {
            if (Paths.ContainsKey(path))
            {
                Paths[path].Suggested[clientId] = value;
                return;
            }

            SuggestedAutoNumberPath pathElement = new SuggestedAutoNumberPath();
            pathElement.Suggested[clientId] = value;
            Paths.Add(path, pathElement);
        }

    }
}
