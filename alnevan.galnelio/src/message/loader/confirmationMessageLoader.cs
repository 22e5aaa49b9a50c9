using alnevan.galnelio.loader;

namespace alnevan.galnelio.message.loader
{
    /// <summary>
    /// Confirmations are read and written under the "Confirmation" and "Confirmations" element
    /// names, apart from errors.
    /// </summary>
    public class ConfirmationMessageLoader : MessageBaseLoader<ConfirmationMessage>
    {
        public ConfirmationMessageLoader()
            : base("Confirmation", "Confirmations")
        {

        }
    }
}
