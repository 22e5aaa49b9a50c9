/*
 * Extra save options: ad hoc notification participants, user comments, a delete batch to exclude
 * and a markup-propagation switch. SaveSettingsLoader is tied to the class through the Loader
 * attribute.
 */
using System.Linq;
using System.Runtime.Serialization;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.service.save.loader;

namespace alnevan.galnelio.service.save
{
    [DataContract]
    [Loader(typeof(SaveSettingsLoader))]
    public class SaveSettings
    {
        public EntitySet AdHocNotificationParticipants { get; set; }
        public string UserComments { get; set; }
        public string ExcludeDeleteBatchId { get; set; }
        public bool DisableFileMarkupPropagation { get; set; }

        public bool HasAdhocNotificationParticipants
        {
            // True only when the set is non-null and holds at least one participant, so an empty
            // or null set both give false.
            get { return AdHocNotificationParticipants != null && AdHocNotificationParticipants.Any(); }
        }

        public SaveSettings()
        {
            AdHocNotificationParticipants = new EntitySet();
        }
    }
}
