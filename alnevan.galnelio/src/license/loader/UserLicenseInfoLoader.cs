/*
 * Maps user license records to and from XML for the generic loader base, which is typed to
 * UserLicenseInfo. The constructor hands the base the element names for one record and for the
 * collection, plus the session. createFromXml copies each XML value onto an existing
 * UserLicenseInfo, and createXml writes the same fields back. The two methods must stay in step:
 * every field read under a LicenseXml name should be written under that same name, or a save and
 * reload would drop it.
 */
using System.Xml.Linq;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.license.loader
{
    /** \cond GALNELIO */
    /// <summary>
    ///     Created by <see cref="LicenseManagement"/> class.
    /// </summary>
    public class UserLicenseInfoLoader : alnevan.galnelio.loader.LoaderBase<UserLicenseInfo>
    {
        #region > Loader Inferface Methods <
        /// <summary>
        /// LicenseXml.UserLicenseInfo names a single record element and LicenseXml.UserLicenseInfos
        /// names the collection, in that order.
        /// </summary>
        public UserLicenseInfoLoader(SessionInstance sessionInstance) : base(LicenseXml.UserLicenseInfo, LicenseXml.UserLicenseInfos, sessionInstance) {  }
        /// <summary>
        ///     This method sets the <see cref="UserLicenseInfo"/> values from the XML parameters.
        /// </summary>
        protected override void createFromXml(XElement userLicenseInfoXml, UserLicenseInfo userLicenseInfo)
        {
            userLicenseInfo.CompanyLabel = userLicenseInfoXml.GetString(LicenseXml.CompanyLabel);
            userLicenseInfo.Expiration = userLicenseInfoXml.GetDateTime(LicenseXml.Expiration);
            userLicenseInfo.UserKey = userLicenseInfoXml.GetString(LicenseXml.UserKey);
            userLicenseInfo.UserFirstName = userLicenseInfoXml.GetString(LicenseXml.UserFirstName);
            userLicenseInfo.UserLastName = userLicenseInfoXml.GetString(LicenseXml.UserLastName);
            // This is the only read that passes a fallback value; UserLicenseStatus.Unassigned is
            // the default argument.
            userLicenseInfo.Status = userLicenseInfoXml.GetEnum<UserLicenseStatus>(LicenseXml.Status, UserLicenseStatus.Unassigned);
            userLicenseInfo.ProductName = userLicenseInfoXml.GetString(LicenseXml.ProductName);
            userLicenseInfo.ProductLabel = userLicenseInfoXml.GetString(LicenseXml.ProductLabel);
            userLicenseInfo.LicenseBatchId = userLicenseInfoXml.GetLong(LicenseXml.LicenseBatchId);
            userLicenseInfo.LicenseId = userLicenseInfoXml.GetLong(LicenseXml.LicenseId);
            // LicenseStatus is a separate plain string, not the Status enum above, so the two are
            // read and written independently.
            userLicenseInfo.LicenseStatus = userLicenseInfoXml.GetString(LicenseXml.LicenseStatus);
        }
        /// <summary>
        ///     This method sets the XML parameters from the <see cref="UserLicenseInfo"/> values.
        /// </summary>
        protected override void createXml(UserLicenseInfo userLicenseInfo, XElement userLicenseInfoXml)
        {
            userLicenseInfoXml.SetValue(LicenseXml.CompanyLabel, userLicenseInfo.CompanyLabel);
            // Expiration is written as the DateTime value that GetDateTime reads back on load.
            userLicenseInfoXml.SetValue(LicenseXml.Expiration, userLicenseInfo.Expiration);
            userLicenseInfoXml.SetValue(LicenseXml.UserKey, userLicenseInfo.UserKey);
            userLicenseInfoXml.SetValue(LicenseXml.UserFirstName, userLicenseInfo.UserFirstName);
            userLicenseInfoXml.SetValue(LicenseXml.UserLastName, userLicenseInfo.UserLastName);
            // Status is stored as its enum name through ToString, which is the text form that
            // GetEnum is asked to read back.
            userLicenseInfoXml.SetValue(LicenseXml.Status, userLicenseInfo.Status.ToString());
            userLicenseInfoXml.SetValue(LicenseXml.ProductName, userLicenseInfo.ProductName);
            userLicenseInfoXml.SetValue(LicenseXml.ProductLabel, userLicenseInfo.ProductLabel);
            userLicenseInfoXml.SetValue(LicenseXml.LicenseBatchId, userLicenseInfo.LicenseBatchId);
            userLicenseInfoXml.SetValue(LicenseXml.LicenseId, userLicenseInfo.LicenseId);
            userLicenseInfoXml.SetValue(LicenseXml.LicenseStatus, userLicenseInfo.LicenseStatus);
        }
        #endregion
    }
    /** \endcond */
}
