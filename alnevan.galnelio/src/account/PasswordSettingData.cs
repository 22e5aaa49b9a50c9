/*
 * Minimum counts a password must meet for length and for upper-case, lower-case, numeric and
 * special characters. PasswordValidation.IsPasswordValid skips any minimum of zero or less.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class PasswordSettingData
    {
        public PasswordSettingData()
        {
        }

        /// <summary>
        /// Copies all five minimums from source; a null source throws.
        /// </summary>
        public PasswordSettingData(PasswordSettingData source)
        {
            MinLength = source.MinLength;
            MinUpperCaseCount = source.MinUpperCaseCount;
            MinLowerCaseCount = source.MinLowerCaseCount;
            MinNumCount = source.MinNumCount;
            MinSpecialCount = source.MinSpecialCount;
        }

        [DataMember]
        public int MinLength { get; set; }

        [DataMember]
        public int MinUpperCaseCount { get; set; }

        [DataMember]
        public int MinLowerCaseCount { get; set; }

        [DataMember]
        public int MinNumCount { get; set; }

        [DataMember]
        public int MinSpecialCount { get; set; }
    }
}
