/*
 * Sends a message action to the hub backend. Execute builds a BackendServiceCall to the
 * "MessageAction" method at the server URL given to the constructor. It attaches the domain code,
 * entity id, message name, action and contact id as query values, posts the call and returns the
 * response typed as a MessageActionResult.
 */
using alnevan.galnelio.backend;

namespace alnevan.galnelio.hub.messageaction
{
    public class MessageActionController
    {
        private string _serverUrl;

        public MessageActionController(string serverUrl)
        {
            _serverUrl = serverUrl;
        }

        public MessageActionResult Execute(string domainCode, long entityId, string messageName, string messageAction, long contactId)
        {
            return createCall("MessageAction")
                .Query("domainCode", domainCode)
                .Query("entityId", entityId)
                .Query("messageName", messageName)
                .Query("messageAction", messageAction)
                .Query("contactId", contactId)
                .Post<MessageActionResult>();            
        }

        private BackendServiceCall createCall(string method)
        {
            return new BackendServiceCall(_serverUrl, BackendServiceType.Hub, method);
        }
    }
}
