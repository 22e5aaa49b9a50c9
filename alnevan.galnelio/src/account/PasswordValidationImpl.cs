/*
 * Internal subclass of PasswordValidation that adds no members of its own.
 */
namespace alnevan.galnelio.account
{
    internal class PasswordValidationImpl : PasswordValidation
    {
        public PasswordValidationImpl() { }
    }
}
