/*
 * Converts SaveSettings to and from an XML element named Settings. It covers ad hoc notification
 * participants held as an entity set, an excluded delete batch id, user comments and a flag for
 * file markup propagation. User comments are XML-encoded when written and decoded when read. The
 * entity set loader for participants is given no session.
 */
namespace alnevan.galnelio.service.save.loader
{
    #region Using Directives

    using System;
    using System.Text;
    using System.Xml.Linq;
    using data.loader;
    using entity.loader;
    using hub.directive;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;

    #endregion

    public class SaveSettingsLoader : LoaderBase<SaveSettings>
    {
        #region Constructors

        public SaveSettingsLoader() : base("Settings", "Settings")
        {

        }
        #endregion

        #region Methods
        protected override void createFromXml(XElement saveSettingsXml, SaveSettings saveSettings)
        {
            XElement adHocNotificationParticipantsXml = saveSettingsXml.Element("AdhocNotificationParticipants");

            if (adHocNotificationParticipantsXml != null)
            {
                var entitySetXml = adHocNotificationParticipantsXml.Element("EntitySet");

                // Participants are read only when both the wrapper and its EntitySet child exist;
                // otherwise the property is left as it was.
                if (entitySetXml != null)
                {
                    var loader = new EntitySetLoader(null);

                    saveSettings.AdHocNotificationParticipants = loader.CreateFromXml(entitySetXml);
                }
            }
            
            saveSettings.ExcludeDeleteBatchId = saveSettingsXml.GetString("ExcludeDeleteBatchId");
            
            string userComments = saveSettingsXml.GetString("UserComments");
            // Missing or empty comments leave UserComments untouched.
            if (!string.IsNullOrEmpty(userComments))
            {
                // Since comments are enceded, decode to arrive at what the user entered.
                // The setter will re-encode only the values that are not already encoded.
                saveSettings.UserComments = StringHelper.XmlDecode(userComments);
            }

            saveSettings.DisableFileMarkupPropagation = saveSettingsXml.GetBool("DisableFileMarkupPropagation", false);

        }
        protected override void createXml(SaveSettings saveSettings, XElement saveSettingsXml)
        {
            // Participants are wrapped in AdhocNotificationParticipants, the same spelling the
            // reader looks for.
            if (saveSettings.AdHocNotificationParticipants != null)
            {
                XElement adhocNotificationParticipantsXml = new XElement("AdhocNotificationParticipants");

                var loader = new EntitySetLoader(null);
                
                adhocNotificationParticipantsXml.Add(loader.CreateXml(saveSettings.AdHocNotificationParticipants));
                
                saveSettingsXml.Add(adhocNotificationParticipantsXml);
            }
            
            saveSettingsXml.SetValue("ExcludeDeleteBatchId", saveSettings.ExcludeDeleteBatchId, null);

            // Null or empty comments are not written, which reads back as no change to
            // UserComments.
            if (!String.IsNullOrEmpty(saveSettings.UserComments))
            {
                saveSettingsXml.SetValue("UserComments", StringHelper.XmlEncode(saveSettings.UserComments), null);           
            }

            saveSettingsXml.SetValue("DisableFileMarkupPropagation", saveSettings.DisableFileMarkupPropagation, false);
        }
        #endregion
    }
}
