using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.account
{
    public class PasswordValidation
    {
        /// <summary>
        /// Rules run in order and the first failure returns false; a null password throws a
        /// NullReferenceException once any limit is positive. Example: MinLength 8, MinNumCount 2
        /// rejects "abcdefg1", which has only one digit.
        /// </summary>
        public static bool IsPasswordValid(PasswordSettingData passwordSettings, string password)
        {
            var minLength = passwordSettings.MinLength;

            //make sure the password meets the minimum length requirement
            if (minLength > 0)
                if (password.Length < minLength)
                    return false;

            var minLowerCaseCount = passwordSettings.MinLowerCaseCount;

            //make sure that the password contains the minimum number of lower case chars
            if (minLowerCaseCount > 0)
                if (getLcaseCount(password) < minLowerCaseCount)
                    return false;

            var minNumCount = passwordSettings.MinNumCount;

            //make sure that the password contains the minimum number of numeric chars
            if (minNumCount > 0)
                if (getNumCount(password) < minNumCount)
                    return false;

            var minSpecialCount = passwordSettings.MinSpecialCount;

            //make sure that the password contains the minimum number of special chars
            if (minSpecialCount > 0)
                if (getSpecCount(password) < minSpecialCount)
                    return false;

            var minUpperCaseCount = passwordSettings.MinUpperCaseCount;

            //make sure that the password contains the minimum number of upper case chars
            if (minUpperCaseCount > 0)
                if (getUcaseCount(password) < minUpperCaseCount)
                    return false;

            //if we havent invalidated the password then we are ok
            return true;
        }

        /// <summary>
        /// Anything that is neither a letter nor a number counts as special, including spaces and
        /// punctuation.
        /// </summary>
        static int getSpecCount(IEnumerable<char> password)
        {
            return password.Count(c => !char.IsLetter(c) && !char.IsNumber(c));
        }

        /// <summary>
        /// The counts use Unicode categories, so accented letters count as well.
        /// </summary>
        static int getUcaseCount(IEnumerable<char> password)
        {
            return password.Count(char.IsUpper);
        }

        static int getNumCount(IEnumerable<char> password)
        {
            return password.Count(char.IsNumber);
        }

        static int getLcaseCount(IEnumerable<char> password)
        {
            return password.Count(char.IsLower);
        }
    }
}
