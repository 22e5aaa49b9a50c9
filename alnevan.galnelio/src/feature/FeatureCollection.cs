/*
 * Property-backed collection of features that builds its items with Feature.createFeature and
 * gives typed access, where Set refuses a second feature of the same type.
 */
using System.Linq;
using alnevan.galnelio.property;


namespace alnevan.galnelio.feature
{
    public class FeatureCollection : PropertiedCollection<Feature>
    {
        public FeatureCollection(string collectionName)
            : base(collectionName, Feature.createFeature)
        { }

        public FeatureCollection(PropertyCollection properties)
            : base(properties, Feature.createFeature)
        { }

        /// <summary>
        /// Matching uses is, so subclasses match too: Get&lt;Feature&gt;() returns the first item
        /// of any kind, and null comes back when nothing matches.
        /// </summary>
        public T Get<T>()
            where T : Feature
        {
            return this.FirstOrDefault(feature => feature is T) as T;
        }

        public void Set<T>(T feature)
            where T : Feature
        {
            if (this.Any(existing => existing is T))
            {
                throw new PlatformException("Feature Already Set");
            }

            Add(feature);
        }

        /// <summary>
        /// Removes only the first match, then adds the new feature even when nothing was removed.
        /// </summary>
        public void Replace<T>(T feature)
            where T : Feature
        {
            var o = this.FirstOrDefault(existing => existing is T);

            if (o != null)
            {
                Remove(o);
            }

            Add(feature);
        }

        public void Remove<T>()
            where T : Feature
        {
            var o = this.FirstOrDefault(existing => existing is T);

            if (o != null)
            {
                Remove(o);
            }
        }
    }
}
