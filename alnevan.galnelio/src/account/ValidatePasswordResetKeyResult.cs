/*
 * Result of checking a password reset key: validity, culture code and account id.
 */
namespace alnevan.galnelio.account
{
    public class ValidatePasswordResetKeyResult
    {
        public bool IsValid { get; set; }

        public string CultureCode { get; set; }

        public long AccountId { get; set; }
    }

}
