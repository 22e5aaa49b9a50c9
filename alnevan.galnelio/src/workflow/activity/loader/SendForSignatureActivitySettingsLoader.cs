/*
 * Reads and writes send-for-signature settings against their XML element. Twelve string values and
 * the NotifyParticipants flag map one to one between the object and the element under
 * ActivitySettingsXml names. The notification list goes through ActivityNotificationLoader as a
 * Notifications child with one Notification element per entry. createFromXml and createXml list
 * the same names in the same order, so a field change has to be made in both.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// Maps send-for-signature step settings, with their optional notification list, to and from
    /// a "SendForSignatureSettings" element.
    /// </summary>
    public class SendForSignatureActivitySettingsLoader : LoaderBase<SendForSignatureActivitySettings>
    {
        public SendForSignatureActivitySettingsLoader()
            : base(ActivitySettingsXml.SendForSignatureSettings, ActivitySettingsXml.SendForSignatureSettings)
        {
        }

        /// <summary>
        /// Each string is read by name with GetString, and the flag with GetBool without a stated
        /// default, so how a missing child reads depends on those helpers.
        /// </summary>
        protected override void createFromXml(XElement sendForSignatureXml, SendForSignatureActivitySettings sendForSignature)
        {
            sendForSignature.FileSource = sendForSignatureXml.GetString(ActivitySettingsXml.FileSource);
            sendForSignature.OwnerRole = sendForSignatureXml.GetString(ActivitySettingsXml.OwnerRole);
            sendForSignature.OwnerGroup = sendForSignatureXml.GetString(ActivitySettingsXml.OwnerGroup);
            sendForSignature.OwnerParticipants = sendForSignatureXml.GetString(ActivitySettingsXml.OwnerParticipants);
            sendForSignature.Subject = sendForSignatureXml.GetString(ActivitySettingsXml.Subject);
            sendForSignature.Body = sendForSignatureXml.GetString(ActivitySettingsXml.Body);
            sendForSignature.FileAttributeName = sendForSignatureXml.GetString(ActivitySettingsXml.FileAttributeName);
            sendForSignature.PortableViewName = sendForSignatureXml.GetString(ActivitySettingsXml.PortableViewName);
            sendForSignature.FileName = sendForSignatureXml.GetString(ActivitySettingsXml.FileName);
            sendForSignature.TargetAttributeName = sendForSignatureXml.GetString(ActivitySettingsXml.TargetAttributeName);
            sendForSignature.CompletedTargetWorkflowAction = sendForSignatureXml.GetString(ActivitySettingsXml.CompletedTargetWorkflowAction);
            sendForSignature.DeclinedTargetWorkflowAction = sendForSignatureXml.GetString(ActivitySettingsXml.DeclinedTargetWorkflowAction);
            sendForSignature.NotifyParticipants = sendForSignatureXml.GetBool(ActivitySettingsXml.NotifyParticipants);

            // Notifications is replaced only when the Notifications child exists. The loader is
            // given the item name Notification, and its result is copied into a List with ToList.
            var notificationsXml = sendForSignatureXml.Element(ActivitySettingsXml.Notifications);
            if (notificationsXml != null)
            {
                sendForSignature.Notifications = new ActivityNotificationLoader().CreateListFromXml(notificationsXml, ActivitySettingsXml.Notification).ToList();
            }
        }

        /// <summary>
        /// Writes the same fields under the same names that createFromXml reads.
        /// </summary>
        protected override void createXml(SendForSignatureActivitySettings sendForSignature, XElement sendForSignatureXml)
        {
            sendForSignatureXml.SetValue(ActivitySettingsXml.FileSource, sendForSignature.FileSource);
            sendForSignatureXml.SetValue(ActivitySettingsXml.OwnerRole, sendForSignature.OwnerRole);
            sendForSignatureXml.SetValue(ActivitySettingsXml.OwnerGroup, sendForSignature.OwnerGroup);
            sendForSignatureXml.SetValue(ActivitySettingsXml.OwnerParticipants, sendForSignature.OwnerParticipants);
            sendForSignatureXml.SetValue(ActivitySettingsXml.Subject, sendForSignature.Subject);
            sendForSignatureXml.SetValue(ActivitySettingsXml.Body, sendForSignature.Body);
            sendForSignatureXml.SetValue(ActivitySettingsXml.FileAttributeName, sendForSignature.FileAttributeName);
            sendForSignatureXml.SetValue(ActivitySettingsXml.PortableViewName, sendForSignature.PortableViewName);
            sendForSignatureXml.SetValue(ActivitySettingsXml.FileName, sendForSignature.FileName);
            sendForSignatureXml.SetValue(ActivitySettingsXml.TargetAttributeName, sendForSignature.TargetAttributeName);
            sendForSignatureXml.SetValue(ActivitySettingsXml.CompletedTargetWorkflowAction, sendForSignature.CompletedTargetWorkflowAction);
            sendForSignatureXml.SetValue(ActivitySettingsXml.DeclinedTargetWorkflowAction, sendForSignature.DeclinedTargetWorkflowAction);
            // Unlike the string values, the flag is written with false passed as its default
            // value.
            sendForSignatureXml.SetValue(ActivitySettingsXml.NotifyParticipants, sendForSignature.NotifyParticipants, false);

            // A null or empty list writes no Notifications child, so reading the element back
            // leaves Notifications as a new object had it.
            if (sendForSignature.Notifications != null && sendForSignature.Notifications.Any())
            {
                // The wrapper and item names passed here are the two that createFromXml uses to
                // find and read the list.
                sendForSignatureXml.Add(new ActivityNotificationLoader().CreateListXml(sendForSignature.Notifications, ActivitySettingsXml.Notifications, ActivitySettingsXml.Notification));
            }
        }
    }
}
