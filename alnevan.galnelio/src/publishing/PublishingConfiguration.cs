/*
 * Holds the list of per-item publishing configurations. The copy constructor builds a new list and
 * fills it with objects made by the PublishItemConfiguration copy constructor, passing copyKeys on
 * to each one. Adding to or removing from the copy's list therefore leaves the original's list
 * untouched.
 */
using System.Collections.Generic; 

namespace alnevan.galnelio.publishing
{
    public class PublishingConfiguration
    {
        private List<PublishItemConfiguration> _publishItemConfigs;

        /// <summary>
        /// Gets the publish item configs.
        /// </summary>
        /// <value>
        /// The publish item configs.
        /// </value>
        public List<PublishItemConfiguration> PublishItemConfigs
        {
            get
            {
                return _publishItemConfigs;
            }
            set
            {
                this._publishItemConfigs = value;
            }
        }
        public PublishingConfiguration()
        {
            PublishItemConfigs = new List<PublishItemConfiguration>();
        }

        public PublishingConfiguration(PublishingConfiguration publishingConfiguration, bool copyKeys)
        {
            PublishItemConfigs = new List<PublishItemConfiguration>();
            // A null list on the original gives the copy an empty list, never null.
            if (publishingConfiguration.PublishItemConfigs != null)
            {
                foreach (var kid in publishingConfiguration.PublishItemConfigs)
                {
                    PublishItemConfigs.Add(new PublishItemConfiguration(kid, copyKeys));
                }
            }
        }

    }
}
