/*
 * Converts an Activation, with its user, company, license and step data, to and from XML.
 * createFromXml reads every scalar field and then hands the optional Company, Licenses and Steps
 * children to ActivationCompanyLoader, ActivationLicenseLoader and ActivationStepLoader. createXml
 * does the reverse: it writes the scalars first and adds each child only when there is something
 * to write. Both directions use the element names in the nested Xml class, so changing a name
 * there changes reading and writing together.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.registration.loader
{
    public class ActivationLoader : LoaderBase<Activation>
    {
        public ActivationLoader()
            : base(Xml.Activation, Xml.Activations)
        {
        }

        /// <summary>
        /// Fills the passed-in activation from its element. The three user and contact ids and Id
        /// are read as longs, IsActive, ShowPurchasing and AutoJoin as booleans, and the remaining
        /// fields as strings.
        /// </summary>
        protected override void createFromXml(XElement activationXml, 
                                              Activation activation)
        {
            activation.Id = activationXml.GetLong(Xml.Id);
            activation.IsActive = activationXml.GetBool(Xml.IsActive);
            activation.FirstName = activationXml.GetString(Xml.FirstName);
            activation.LastName = activationXml.GetString(Xml.LastName);
            activation.EmailAddress = activationXml.GetString(Xml.EmailAddress);
            activation.Code = activationXml.GetString(Xml.Code);
            activation.Password = activationXml.GetString(Xml.Password);
            activation.TimeZone = activationXml.GetString(Xml.TimeZone);
            activation.ChallengeQuestion = activationXml.GetString(Xml.ChallengeQuestion);
            activation.ChallengeAnswer = activationXml.GetString(Xml.ChallengeAnswer);
            activation.ShowPurchasing = activationXml.GetBool(Xml.ShowPurchasing);
            activation.DomainContactId = activationXml.GetLong(Xml.DomainContactId);
            activation.PendingDomainUserId = activationXml.GetLong(Xml.PendingDomainUserId);
            activation.ProfileDomainUserId = activationXml.GetLong(Xml.ProfileDomainUserId);
            activation.AssignmentToken = activationXml.GetString(Xml.AssignmentToken);
            activation.CultureCode = activationXml.GetString(Xml.CultureCode);
            activation.AutoJoin = activationXml.GetBool(Xml.AutoJoin);
            // ActivationScenarioKey is kept as a plain string, whereas the company's
            // JoinDomainWorkflowKey is parsed through EntityKeyLoader.
            activation.ActivationScenarioKey = activationXml.GetString(Xml.ActivationScenarioKey);

            // Company is looked up under the same name that createXml passes to
            // ActivationCompanyLoader, so the nested company round-trips. When the element is
            // absent, activation.Company is not assigned.
            XElement activationCompanyXml = activationXml.Element(Xml.Company);
            if( activationCompanyXml != null )
            {
                ActivationCompanyLoader loader = new ActivationCompanyLoader();
                activation.Company = loader.CreateFromXml(activationCompanyXml);
            }

            // Licenses and Steps are extended with AddRange rather than replaced. For example,
            // running this twice on the same object with two licenses in the XML leaves four
            // entries in the list.
            XElement activationLicensesXml = activationXml.Element(Xml.Licenses);
            if (activationLicensesXml != null)
            {
                ActivationLicenseLoader loader = new ActivationLicenseLoader();
                activation.Licenses.AddRange(loader.CreateListFromXml(activationLicensesXml));
            }

            XElement activationStepsXml = activationXml.Element(Xml.Steps);
            if (activationStepsXml != null)
            {
                ActivationStepLoader loader = new ActivationStepLoader();
                activation.Steps.AddRange(loader.CreateListFromXml(activationStepsXml));
            }
        }

        /// <summary>
        /// Writes the activation into the supplied element, in the opposite direction of
        /// createFromXml, using the same name for every field.
        /// </summary>
        protected override void createXml(Activation activation,
                                          XElement activationXml)
        {
            activationXml.SetValue(Xml.Id,
                                   activation.Id);
            activationXml.SetValue(Xml.IsActive,
                                   activation.IsActive);
            activationXml.SetValue(Xml.FirstName,
                                   activation.FirstName);
            activationXml.SetValue(Xml.LastName,
                                   activation.LastName);
            activationXml.SetValue(Xml.EmailAddress,
                                   activation.EmailAddress);
            activationXml.SetValue(Xml.Code,
                                   activation.Code);
            activationXml.SetValue(Xml.Password,
                                   activation.Password);
            activationXml.SetValue(Xml.TimeZone,
                                   activation.TimeZone);
            activationXml.SetValue(Xml.ChallengeQuestion,
                                   activation.ChallengeQuestion);
            activationXml.SetValue(Xml.ChallengeAnswer,
                                   activation.ChallengeAnswer);
            activationXml.SetValue(Xml.ShowPurchasing,
                                   activation.ShowPurchasing);
            activationXml.SetValue(Xml.DomainContactId,
                                   activation.DomainContactId);
            activationXml.SetValue(Xml.PendingDomainUserId,
                                   activation.PendingDomainUserId);
            activationXml.SetValue(Xml.ProfileDomainUserId,
                                   activation.ProfileDomainUserId);
            activationXml.SetValue(Xml.AssignmentToken,
                                   activation.AssignmentToken);
            activationXml.SetValue(Xml.CultureCode,
                                   activation.CultureCode);
            activationXml.SetValue(Xml.AutoJoin,
                                   activation.AutoJoin);
            activationXml.SetValue(Xml.ActivationScenarioKey,
                                   activation.ActivationScenarioKey);


            // A null company writes no Company element, and createFromXml reads that absence back
            // by leaving Company unset.
            if( activation.Company != null )
            {
                ActivationCompanyLoader loader = new ActivationCompanyLoader();
                // Xml.Company is given explicitly so the child element carries the name that
                // createFromXml searches for.
                activationXml.Add(loader.CreateXml(activation.Company,
                                                   Xml.Company));    
            }

            // Both checks are needed. Any throws on a null list, and skipping an empty list keeps
            // an empty Licenses wrapper out of the XML. For example, zero licenses produce no
            // Licenses element, and reading it back appends nothing.
            if( activation.Licenses != null &&
                activation.Licenses.Any() )
            {
                ActivationLicenseLoader loader = new ActivationLicenseLoader();
                activationXml.Add(loader.CreateListXml(activation.Licenses,
                                                       Xml.Licenses));
            }

            // Steps follow the same rule, and ActivationStepLoader decides each step's element
            // layout.
            if (activation.Steps != null &&
                activation.Steps.Any())
            {
                ActivationStepLoader loader = new ActivationStepLoader();
                activationXml.Add(loader.CreateListXml(activation.Steps,
                                                       Xml.Steps));
            }

        }

        /// <summary>
        /// Element names shared by both directions. Company, Licenses and Steps name the child
        /// wrappers, and the rest name scalar fields.
        /// </summary>
        public static class Xml
        {
            public const string Activation = "Activation";
            public const string Activations = "Activations";
            public const string Company = "Company";
            public const string Licenses = "Licenses";
            public const string Steps = "Steps";
            public const string Id = "Id";
            public const string IsActive = "IsActive";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string EmailAddress = "EmailAddress";
            public const string Code = "Code";
            public const string Password = "Password";
            public const string TimeZone = "TimeZone";
            public const string ChallengeQuestion = "ChallengeQuestion";
            public const string ChallengeAnswer = "ChallengeAnswer";
            public const string ShowPurchasing = "ShowPurchasing";
            public const string DomainContactId = "DomainContactId";
            public const string PendingDomainUserId = "PendingDomainUserId";
            public const string ProfileDomainUserId = "ProfileDomainUserId";
            public const string AssignmentToken = "AssignmentToken";
            public const string CultureCode = "CultureCode";
            public const string AutoJoin = "AutoJoin";
            public const string ActivationScenarioKey = "ActivationScenarioKey";
        }
    }
}
