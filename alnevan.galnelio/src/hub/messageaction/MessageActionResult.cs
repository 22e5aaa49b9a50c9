/*
 * Carries the outcome of a posted message action. On top of the base Result it adds a task label,
 * an action label and a result message. It also holds a flag for whether activation is required
 * and, for that case, an activation hub event and an activation code. Every member is a plain
 * get/set property over a private field.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.hub.messageaction
{
    public class MessageActionResult : Result
    {
        private string _taskLabel;
        private string _actionLabel;
        private string _resultMessage;
        private bool _activationRequired;
        private string _activationHubEvent;
        private string _activationCode;

        public string TaskLabel { get { return _taskLabel; } set { _taskLabel = value; } }
        public string ActionLabel { get { return _actionLabel; } set { _actionLabel = value; } }
        public string ResultMessage { get { return _resultMessage; } set { _resultMessage = value; } }
        public bool ActivationRequired { get { return _activationRequired; } set { _activationRequired = value; } }
        public string ActivationHubEvent { get { return _activationHubEvent; } set { _activationHubEvent = value; } }
        public string ActivationCode { get { return _activationCode; } set { _activationCode = value; } }
    }
}
