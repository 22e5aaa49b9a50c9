namespace alnevan.galnelio.message.loader
{
    /// <summary>
    /// The xml attributes that comprise a Message, and any related entities, as it is serialized as a
    /// data transfer item.
    /// </summary>
    public static class MessageXml
    {
        /// <summary>
        /// Message XML names; this class differs from the messaging loader class of the same name.
        /// </summary>
        public const string Caption = "Caption";
        public const string Code = "Code";
        public const string Confirmation = "Confirmation";
        public const string Confirmations = "Confirmations";
        public const string Detail = "Detail";
        public const string Error = "Error";
        public const string ErrorCode = "ErrorCode";
        public const string Errors = "Errors";
        public const string Message = "Message";
        public const string Type = "Type";
        public const string Notification = "Notification";
    }
}
