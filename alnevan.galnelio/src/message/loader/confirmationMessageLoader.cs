using alnevan.galnelio.loader;

namespace alnevan.galnelio.message.loader
{
    /// <summary>
    /// This loader uses the same "Error" element names as ErrorMessageLoader, so the element name
    /// alone does not tell a confirmation from an error.
    /// </summary>
    public class ConfirmationMessageLoader : MessageBaseLoader<ConfirmationMessage>
    {
        public ConfirmationMessageLoader()
            : base("Error", "Error")
        {

        }
    }
}
