/*
 * Maps cancel-signature-request activity settings to and from XML. createFromXml copies two string
 * values out of the element onto an existing settings object, and createXml writes the same two
 * values back under the same names.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class CancelSignatureAcititySettingsLoader : LoaderBase<CancelSignatureRequestActivitySettings>
    {
        /// <summary>
        /// Passes the same name twice to the base loader, so both base arguments refer to one
        /// element name for this activity.
        /// </summary>
        public CancelSignatureAcititySettingsLoader()
            : base("CancelSignatureRequestSettings", "CancelSignatureRequestSettings")
        {
        }

        protected override void createFromXml(XElement cancelSignatureRequestActivitySettingsXml, CancelSignatureRequestActivitySettings cancelSignatureRequestActivitySettings)
        {
            cancelSignatureRequestActivitySettings.CompletedTargetWorkflowAction = cancelSignatureRequestActivitySettingsXml.GetString("CompletedTargetWorkflowAction");
            cancelSignatureRequestActivitySettings.CanceledReason = cancelSignatureRequestActivitySettingsXml.GetString("CanceledReason");
        }

        /// <summary>
        /// Writes exactly the names createFromXml reads, so a saved element loads back into the
        /// same two properties.
        /// </summary>
        protected override void createXml(CancelSignatureRequestActivitySettings cancelSignatureRequestActivitySettings, XElement cancelSignatureRequestActivitySettingsXml)
        {
            cancelSignatureRequestActivitySettingsXml.SetValue("CompletedTargetWorkflowAction", cancelSignatureRequestActivitySettings.CompletedTargetWorkflowAction);
            cancelSignatureRequestActivitySettingsXml.SetValue("CanceledReason", cancelSignatureRequestActivitySettings.CanceledReason);
        }
    }
}
