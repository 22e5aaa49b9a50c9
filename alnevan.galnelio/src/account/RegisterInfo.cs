/*
 * Carries what a new user submits to register: name and login details, a challenge question and
 * answer, locale, country and time zone, the accepted platform EULA details, and a company
 * registration. All of it is marked as a data contract for serialization. The constructor creates
 * the question dictionary and the company object up front.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.domain;
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class RegisterInfo
    {
        /// <summary>
        /// Creates the challenge-question dictionary and the company registration so a fresh
        /// instance starts with both non-null.
        /// </summary>
        public RegisterInfo()
        {
            ChallengeQuestionList = new Dictionary<string, string>();
            CompanyRegistration = new CompanyRegistration();
        }

        [DataMember]
        public Guid ActionContextGuid { get; set; }

        [DataMember]
        public Dictionary<string, string> ChallengeQuestionList { get; set; }

        [DataMember]
        public string CountryCode { get; set; }

        [DataMember]
        public string DefaultCultureCode { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string QuestionAnswer { get; set; }

        [DataMember]
        public string QuestionCode { get; set; }

        [DataMember]
        public string StateProvince { get; set; }

        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Held as a byte, so only ids 0 through 255 fit.
        /// </summary>
        [DataMember]
        public byte TimeZoneId { get; set; }

        [DataMember]
        public String AcceptedPlatformEulaName { get; set; }

        [DataMember]
        public Int32 AcceptedPlatformEulaVersion { get; set; }

        [DataMember]
        public DateTime AcceptedPlatformEulaDate { get; set; }

        //company information
        [DataMember]
        public CompanyRegistration CompanyRegistration { get; set; }

        [DataMember]
        public DomainRegistrationType RegistrationType { get; set; }
    }
}
