/*
 * Maps RegisterResult to and from XML for the shared loader base, which receives the element names
 * RegisterResult and RegisterResults and a session. createFromXml fills an existing instance field
 * by field from named child values. createXml writes the same eight fields, passing each type's
 * default value (0L, null or false) as the third argument.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account.loader
{
    public class RegisterResultLoader : LoaderBase<RegisterResult>
    {
        /// <summary>
        /// One name is for a single result and the other for a list of them; both must match the
        /// XML exchanged with the other side.
        /// </summary>
        public RegisterResultLoader(SessionInstance sessionInstance) : base("RegisterResult", "RegisterResults", sessionInstance)
        {}

        protected override void createFromXml(XElement registerResultXml, RegisterResult registerResult)
        {
            // Fills the instance the base supplies rather than returning a new one; all eight
            // members are assigned, so none keeps an earlier value.
            registerResult.AccountId = registerResultXml.GetLong("AccountId");
            registerResult.DomainId = registerResultXml.GetLong("DomainId");
            registerResult.Message = registerResultXml.GetString("Message");
            registerResult.QueueId = registerResultXml.GetLong("QueueId");
			registerResult.WorkflowQueueId = registerResultXml.GetLong("WorkflowQueueId");
			registerResult.IsComplete = registerResultXml.GetBool("IsComplete");
			registerResult.ActivationRequired = registerResultXml.GetBool("ActivationRequired");
			registerResult.WorkflowPending = registerResultXml.GetBool("WorkflowPending");
        }

        protected override void createXml(RegisterResult registerResult, XElement registerResultXml)
        {
            // These names must match the ones read in createFromXml, or a field that is written
            // won't come back on read.
            registerResultXml.SetValue("AccountId", registerResult.AccountId, 0L);
            registerResultXml.SetValue("DomainId", registerResult.DomainId, 0L);
            registerResultXml.SetValue("Message", registerResult.Message, null);
            registerResultXml.SetValue("QueueId", registerResult.QueueId, 0L);
			registerResultXml.SetValue("WorkflowQueueId", registerResult.WorkflowQueueId, 0L);
			registerResultXml.SetValue("IsComplete", registerResult.IsComplete, false);
			registerResultXml.SetValue("ActivationRequired", registerResult.ActivationRequired, false); 
			registerResultXml.SetValue("WorkflowPending", registerResult.WorkflowPending, false); 
        }
    }
}
