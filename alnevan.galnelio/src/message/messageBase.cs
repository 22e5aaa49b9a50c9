using System.Runtime.Serialization;


namespace alnevan.galnelio.message
{
    /// <summary>
    /// A base class - not specialized in anyway from which specialized message classes 
    /// such as ConfirmationMessage, NotificationMessage and ErrorMessage should inherit from.
    /// </summary>
    [DataContract(Name="MessageBase", Namespace=AlnevanConstant.AlnevanNamespace)]
    [KnownType(typeof(NotificationMessage))]
    [KnownType(typeof(ConfirmationMessage))]
    [KnownType(typeof(ErrorMessage))]
    public class MessageBase
    {
        /// <summary>
        /// Caption and Detail start as empty strings through the parameterless constructor, so
        /// callers can use them without a null check.
        /// </summary>
        private string _caption;
        private string _detail;

        /// <summary>
        /// Caption can display as a title on a notification or error icon.  want it short, can include 
        /// things such as current time etc..
        /// </summary>
        [DataMember()]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        [DataMember()]
        public string Detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
        
        public MessageBase()
        {
            Caption = "";
            Detail = "";
        }

        /// <summary>
        /// Copies both texts; the other argument must not be null.
        /// </summary>
        public MessageBase(MessageBase messageBase)
        {
            Caption = messageBase.Caption;
            Detail = messageBase.Detail;
        }

        public MessageBase(string caption, string detail) {
            Caption = caption;
            Detail = detail;
        }
    }
}
