/*
 * Fetches and saves domain-level data: domain users, SSO settings, domain and time-zone settings,
 * password defaults, domain lists and profile info, and also removes users and relabels the
 * current domain. Each public method builds either a DataSource query for a DataSourceController
 * or a named Command for a CommandController, both created from this controller's Settings and
 * State. Results arrive through a callback, not a return value. The callback wraps the raw result,
 * fills the typed Result only when the call completed without errors, and passes it with the
 * caller's handler to processDataResult or processResult. The private create methods turn the
 * first returned entity's attributes into typed objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.account;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.group;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.get;
using alnevan.galnelio.session;
using alnevan.galnelio.session.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain
{
	public class DomainController : ControllerBase
	{
		public DomainController(ControllerSettings settings, ControllerState controllerState)
			: base(settings, controllerState)
		{
		}
				
		/// <summary>
		/// Queries the domain user data source with the id sent as the string Id parameter.
		/// createDomainUser reads only the first returned entity, so an empty result still gives an
		/// empty DomainUser rather than a null Result.
		/// </summary>
		public void GetDomainUser(long domainUserId, DataResultHandler<DomainUser> dataResultHandler)
		{
            DataSource dataSource = new DataSource("alnevan_UserManagement.alnevan_DomainUserData");

            DataSourceCriteria criteria = new DataSourceCriteria(dataSource);
            criteria.Parameters.SetParameterValue("Id", domainUserId.ToString());

			DataSourceController controller = new DataSourceController(this.Settings, this.State);

			controller.Get(dataSource, criteria, result =>
				{
					DataResult<DomainUser> finalResult = new DataResult<DomainUser>(result);

					if (finalResult.CompletedWithoutErrors)
					{
						finalResult.Result = createDomainUser(result);
					}

					processDataResult(finalResult, dataResultHandler);
				});
		}

		/// <summary>
		/// Reads the SSO settings from the command's result XML rather than from an entity set.
		/// Boolean.Parse accepts only "True" or "False" (ignoring case and surrounding whitespace),
		/// so any other SsoEnabled text throws inside the callback.
		/// </summary>
		public void GetSsoSettings(DataResultHandler<SsoSettingsData> dataResultHandler)
		{
			Command command = new Command("Domain.GetSsoSettings");
			command.ServiceType = ServiceType.Domain;

			CommandController commandController = new CommandController(this.Settings, this.State);

			commandController.ExecuteCommand(command, executeResult =>
				{
					DataResult<SsoSettingsData> finalResult = new DataResult<SsoSettingsData>(executeResult);

					if (finalResult.CompletedWithoutErrors)
					{
						SsoSettingsData data = new SsoSettingsData();
						data.SsoEnabled = Boolean.Parse(executeResult.ResultXml.GetElementString("SsoEnabled"));
						data.SsoConnectionName = executeResult.ResultXml.GetElementString("SsoConnectionName");
						finalResult.Result = data;
					}

					processDataResult(finalResult, dataResultHandler);
				});
		}
		
		/// <summary>
		/// Sends both values as command parameters; the handler learns only success or errors and
		/// gets no data back.
		/// </summary>
		public void SaveSsoSettings(Boolean ssoEnabled, String ssoConnectionName, ResultHandler resultHandler)
		{
			Command command = new Command("Domain.SaveSsoSettings");
			command.ServiceType = ServiceType.Domain;
			command.AddParameter("SsoEnabled", ssoEnabled);
			command.AddParameter("SsoConnectionName", ssoConnectionName);

			CommandController commandController = new CommandController(this.Settings, this.State);

			commandController.ExecuteCommand(command, executeResult =>
				{
					Result finalResult = new Result(executeResult);

					processResult(finalResult, resultHandler);
				});
		}

		/// <summary>
		/// Runs the domain settings data source with no criteria parameters and maps its first
		/// entity through createDomainSettingsData.
		/// </summary>
		public void GetDomainSettingsData(DataResultHandler<DomainSettingsData> dataResultHandler)
	    {
            DataSource dataSource = new DataSource("alnevan_DomainSettings.alnevan_DomainSettingsData");

            DataSourceCriteria criteria = new DataSourceCriteria(dataSource);

            DataSourceController controller = new DataSourceController(this.Settings, this.State);

            controller.Get(dataSource, criteria, result =>
            {
                DataResult<DomainSettingsData> finalResult = new DataResult<DomainSettingsData>(result);

                if (finalResult.CompletedWithoutErrors)
                {
                    finalResult.Result = createDomainSettingsData(result);
                }

                processDataResult(finalResult, dataResultHandler);
            });
        }


        /// <summary>
        /// Uses the time-zone data source but the same mapper as GetDomainSettingsData. Only
        /// attributes whose names match a case there, such as DomainTimeZoneSettings, are filled,
        /// and the rest of the DomainSettingsData stays as constructed.
        /// </summary>
        public void GetDomainTimeZoneSettings(DataResultHandler<DomainSettingsData> dataResultHandler)
        {
            DataSource dataSource = new DataSource("alnevan_DomainTimeZone.alnevan_DomainTimeZoneSettingsData");

            DataSourceCriteria criteria = new DataSourceCriteria(dataSource);

            DataSourceController controller = new DataSourceController(this.Settings, this.State);

            controller.Get(dataSource, criteria, result =>
            {
                DataResult<DomainSettingsData> finalResult = new DataResult<DomainSettingsData>(result);

                if (finalResult.CompletedWithoutErrors)
                {
                    finalResult.Result = createDomainSettingsData(result);
                }

                processDataResult(finalResult, dataResultHandler);
            });
        }

        public void GetPasswordSettingDefaults(DataResultHandler<PasswordSettingData> dataResultHandler)
        {
            Command command = new Command("Domain.GetPasswordSettingDefaults");
            command.ServiceType = ServiceType.Gateway;

            CommandController commandController = new CommandController(this.Settings, this.State);

            commandController.ExecuteCommand(command, executeResult =>
            {
                DataResult<PasswordSettingData> finalResult = new DataResult<PasswordSettingData>(executeResult);

                if (finalResult.CompletedWithoutErrors)
                {
                    XElement propertyElement = executeResult.ResultXml.Element("PasswordSetting");
                    // Looks only for a PasswordSetting element that is a direct child of the
                    // result XML; if none exists, the DataResult is still passed on with Result
                    // unset.
                    if (propertyElement != null)
                    {
                        PasswordSettingData lockOutSettingData = new PasswordSettingDataLoader().CreateFromXml(propertyElement);
                        finalResult.Result = lockOutSettingData;
                    }
                }

                processDataResult(finalResult, dataResultHandler);
            });
        }
        
        /// <summary>
        /// Sends the user id as the DomainUserId parameter and hands the raw ExecuteResult straight
        /// to processResult.
        /// </summary>
        public void RemoveUser(long userId, ResultHandler resultHandler)
        {
            Command command = new Command("DomainUser.RemoveUser");
            command.AddParameter("DomainUserId", userId);

            CommandController commandController = new CommandController(this.Settings, this.State);

            commandController.ExecuteCommand(command, executeResult =>
            {
                processResult(executeResult, resultHandler);
            });
        }

		/// <summary>
		/// Runs the same command as GetLicenseAdminDomains without the LicenseAdmin parameter; both
		/// finish in getDomainsComplete.
		/// </summary>
		public void GetDomains(DataResultHandler<List<Domain>> dataResultHandler)
		{
			Command command = new Command("Domain.GetDomains");
			command.ServiceType = ServiceType.Gateway;

			CommandController commandController = new CommandController(this.Settings, this.State);

			commandController.ExecuteCommand(command, executeResult =>
				{
					getDomainsComplete(executeResult, dataResultHandler);
				});
		}

        public void UpdateCurrentDomainLabel(string label, ResultHandler resultHandler)
        {
            Command command = new Command("Domain.UpdateCurrentDomainLabel");
            command.AddParameter("Label", label);

            CommandController commandController = new CommandController(this.Settings, this.State);

            commandController.ExecuteCommand(command, executeResult =>
            {
                processResult(executeResult, resultHandler);
            });
        }

		public void GetLicenseAdminDomains(DataResultHandler<List<Domain>> dataResultHandler)
		{
			Command command = new Command("Domain.GetDomains");
			command.ServiceType = ServiceType.Gateway;
			// LicenseAdmin is sent as the string "True", not a Boolean, to narrow the same
			// Domain.GetDomains command.
			command.AddParameter("LicenseAdmin", "True");

			CommandController commandController = new CommandController(this.Settings, this.State);

			commandController.ExecuteCommand(command, executeResult =>
			{
				getDomainsComplete(executeResult, dataResultHandler);
			});
		}

		public void GetProfileInfo(DataResultHandler<SessionInfo> dataResultHandler)
		{
			Command command = new Command("Domain.GetProfileInfo");
			command.ServiceType = ServiceType.Domain;

			CommandController commandController = new CommandController(this.Settings, this.State);

			commandController.ExecuteCommand(command, result =>
				{
					DataResult<SessionInfo> finalResult = new DataResult<SessionInfo>(result);

					if (finalResult.CompletedWithoutErrors)
					{
						// Takes the first Session element at any depth; if there is none, Result
						// stays unset but the handler is still called.
						XElement resultRoot = result.ResultXml.Descendants("Session").FirstOrDefault();
						if (resultRoot != null)
						{
							finalResult.Result = new SessionInfoLoader().CreateFromXml(resultRoot);
						}
					}

					processDataResult(finalResult, dataResultHandler);
				});
		}

		#region Private methods

        /// <summary>
        /// Maps the first entity's prefixed attribute names onto DomainUser properties. Unknown
        /// names are ignored and null values are skipped, so those properties keep their
        /// constructed values.
        /// </summary>
        static private DomainUser createDomainUser(GetResult result)
		{
			DomainUser data = new DomainUser();

			// An empty entity set yields a blank DomainUser, never null.
			if (result.EntitySet.Entities.Count == 0)
				return data;

			Entity entity = result.EntitySet.Entities[0];
			if (entity == null)
				return data;

			foreach (EntityAttribute attribute in entity.Attributes)
			{
				if (attribute.Value == null)
					continue;

				switch (attribute.Name)
				{
                case "alnevan_DomainUser.Id":
                    // Id goes through ToString and long.Parse, so either a boxed number or numeric
                    // text works; for example, "42" becomes 42.
                    data.Id = long.Parse(attribute.Value.ToString());
					break;
                case "alnevan_DomainUser.IsActive":
					// The flag attributes are cast directly, so Value must already be a boxed
					// bool; a string such as "true" would throw InvalidCastException.
					data.IsActive = (Boolean)attribute.Value;
					break;
                case "alnevan_DomainUser.IsEmployee":
					data.IsEmployee = (Boolean)attribute.Value;
					break;
                case "alnevan_DomainUser.IsPending":
					data.IsPending = (Boolean)attribute.Value;
					break;
                case "alnevan_DomainUser.HasLicense":
					data.HasLicense = (Boolean)attribute.Value;
					break;
                
                case "alnevan_DomainUser.IsDomainLicense":
                    data.IsDomainLicense = (Boolean)attribute.Value;
                    break;

                case "alnevan_DomainUser.EmailAddress":
                    data.EmailAddress = attribute.Value.ToString();
                    break;
                case "alnevan_DomainUser.FirstName":
                    data.FirstName = attribute.Value.ToString();
                    break;
                case "alnevan_DomainUser.LastName":
                    data.LastName = attribute.Value.ToString();
                    break;
                case "alnevan_DomainUser.CompanyName":
                    data.CompanyName = attribute.Value.ToString();
                    break;
                case "alnevan_DomainUser.LicenseState":
                    data.LicenseState = attribute.Value.ToString();
                    break;
                case "alnevan_DomainUser.Status":
                    data.Status = attribute.Value.ToString();
                    break;
                case "alnevan_DomainUser.SubscriptionId":

                    // An empty SubscriptionId leaves the property untouched instead of reaching
                    // long.Parse, which throws on an empty string.
                    if (!string.IsNullOrEmpty(attribute.Value.ToString()))
                    {
                        data.SubscriptionId = long.Parse(attribute.Value.ToString());
                    }
                    break;
                case "alnevan_DomainUser.LastLoginDate":
                    DateTime lastLoginDate;
                    // An unparseable date is ignored, and LastLoginDate stays as constructed.
                    if (DateTime.TryParse(attribute.Value.ToString(), out lastLoginDate))
                    {
                        data.LastLoginDate = lastLoginDate;
                    }
                    break;
                case "alnevan_DomainUser.Groups":
                    string groups = attribute.Value.ToString();
                    if (!string.IsNullOrEmpty(groups))
                    {
                        // Groups arrives as an XML string. Each row child of its root becomes one
                        // Group, with Id and Partition_Entity_Id forming its EntityKey; a root
                        // holding two row elements adds two groups.
                        XElement rowsXe = XElement.Parse(groups);
                        XName rowName = "row";
                        foreach (XElement currentXe in rowsXe.Elements(rowName))
                        {
                            data.Groups.Add(new Group
                            {
                                Key = new EntityKey
                                    {
                                        Id = currentXe.GetLong("Id"),
                                        PartitionId = currentXe.GetLong("Partition_Entity_Id")
                                    },
                                PartitionPath = currentXe.GetString("Path"),
                                Name = currentXe.GetString("Name"),
                                Label = currentXe.GetString("Label"),
                                SourceAppName = currentXe.GetString("SourceAppName")
                            });
                                
                        }
                    }

                    break;
				}
			}

			return data;
		}

		/// <summary>
		/// Entity-based counterpart to the XML reading in GetSsoSettings. Unlike the casts in
		/// createDomainUser, it parses SsoEnabled from text with Boolean.Parse.
		/// </summary>
		static private SsoSettingsData createSsoSettingsData(GetResult result)
		{
			SsoSettingsData data = new SsoSettingsData();

			if (result.EntitySet.Entities.Count == 0)
				return data;

			Entity entity = result.EntitySet.Entities[0];
			if (entity == null)
				return data;

			foreach (EntityAttribute attribute in entity.Attributes)
			{
				if (attribute.Value == null)
					continue;

				switch (attribute.Name)
				{
					case "SsoEnabled":
						data.SsoEnabled = Boolean.Parse(attribute.Value.ToString());
						break;
					case "SsoConnectionName":
						data.SsoConnectionName = attribute.Value.ToString();
						break;
				}
			}

			return data;
		}

        /// <summary>
        /// Walks the first entity the same way createDomainUser does, but with unprefixed attribute
        /// names. Several of these attributes carry XML strings that are handed to loaders.
        /// </summary>
        static private DomainSettingsData createDomainSettingsData(GetResult result)
		{
            DomainSettingsData data = new DomainSettingsData();

			if (result.EntitySet.Entities.Count == 0)
				return data;

			Entity entity = result.EntitySet.Entities[0];
			if (entity == null)
				return data;

			foreach (EntityAttribute attribute in entity.Attributes)
			{
				if (attribute.Value == null)
					continue;

				switch (attribute.Name)
				{
                    // UserManagerToNotify and ApprovedDomainsList append rather than assign, so
                    // repeated attributes with the same name accumulate. Two ApprovedDomainsList
                    // attributes holding "a.com" and "b.com" give a two-item list.
                    case "UserManagerToNotify":
                        data.UserManagerIDsToNotifyList.Add(long.Parse(attribute.Value.ToString()));
                        break;

					case "AllowAutoApproval":
                        data.AllowAutoApproval = Boolean.Parse(attribute.Value.ToString());
						break;

                    case "ApprovedDomainsList":
                        data.ApprovedDomainsList.Add(attribute.Value.ToString());
                        break;
                   
				    case "ReminderInterval":
				        data.ReminderInterval = long.Parse(attribute.Value.ToString());
				        break;

				    // Descendants finds UserManager elements at any depth below the root. Each one
				    // becomes a DomainUser with only Id, FirstName and LastName set.
				    case "UserManagers":
                        string userManagersXml = attribute.Value.ToString();
				        if (string.IsNullOrEmpty(userManagersXml))
				        {
				            // An empty string ends this case early, because XElement.Parse throws
				            // on empty input; the same guard appears in the other XML cases and
				            // the font cases.
				            break;
				        }

                        XElement userManagerCollectionElement = XElement.Parse(userManagersXml);
                        XName elementName = "UserManager";
                       
                        foreach (XElement element in userManagerCollectionElement.Descendants(elementName))
                        {
                            DomainUser domainUser = null;
                            domainUser = new DomainUser
                                {
                                    Id = element.GetLong("Id"),
                                    FirstName = element.GetString("FirstName"),
                                    LastName = element.GetString("LastName")

                                };

                            data.UserManagerList.Add(domainUser);
                        }
				        break;

				    case "PasswordSettings":
				        string passwordSettingsXml = attribute.Value.ToString();
                        if (string.IsNullOrEmpty(passwordSettingsXml))
                        {
                            break;
                        }

				        // The whole attribute value is the password settings element, loaded the
				        // same way as the PasswordSetting element in GetPasswordSettingDefaults.
				        XElement propertyElement = XElement.Parse(passwordSettingsXml);
                        PasswordSettingDataLoader pLoader = new PasswordSettingDataLoader();
				        data.PasswordSettings = pLoader.CreateFromXml(propertyElement);
				        break;

				    case "DomainTimeZoneSettings":

				        string domainTimeZone = attribute.Value.ToString();
				        if (string.IsNullOrEmpty(domainTimeZone))
				        {
				            break;
				        }

				        // TimeZoneLoader is reached through the relative timezone.loader namespace
				        // rather than a using directive.
				        XElement timeZoneElement = XElement.Parse(domainTimeZone);
				        timezone.loader.TimeZoneLoader loader = new timezone.loader.TimeZoneLoader();
				        data.DomainTimeZone = loader.CreateFromXml(timeZoneElement);
				        break;

                    case "DomainDefaultFontName":

                        string domainFontName = attribute.Value.ToString();
                        // An empty font name or size leaves the earlier value in place instead of
                        // storing an empty string.
                        if (string.IsNullOrEmpty(domainFontName))
                        {
                            break;
                        }

                        data.DomainDefaultFontName = domainFontName;
                        break;
                    case "DomainDefaultFontSize":

                        string domainFontSize = attribute.Value.ToString();
                        if (string.IsNullOrEmpty(domainFontSize))
                        {
                            break;
                        }

                        data.DomainDefaultFontSize = domainFontSize;
                        break;

                    case "DomainInactivityLockMinutes":

				        // Empty or non-numeric text stores 0. "15" stores 15, while "abc" or "1.5"
				        // fail Int32.TryParse and also store 0.
				        if (!string.IsNullOrEmpty(attribute.Value.ToString()))
				        {
				            int inactivityLockMinutes = 0;
				            if (Int32.TryParse(attribute.Value.ToString(), out inactivityLockMinutes))
				            {
				                data.InactivityLockMinutes = inactivityLockMinutes;
				            }
				            else
				            {
				                data.InactivityLockMinutes = 0;
				            }
				        }
				        else
				        {
				            data.InactivityLockMinutes = 0;
				        }

	                    break;
                }
			}

			return data;
		}

        /// <summary>
        /// Shared by both domain-list methods. It finds the first Domains element at any depth and
        /// loads each direct Domain child with one DomainLoader, keeping document order, so three
        /// Domain children yield a three-item list. Without a Domains element, Result stays unset
        /// but the handler is still called.
        /// </summary>
        private void getDomainsComplete(ExecuteResult executeResult, DataResultHandler<List<Domain>> dataResultHandler)
		{
			DataResult<List<Domain>> finalResult = new DataResult<List<Domain>>(executeResult);

			if (finalResult.CompletedWithoutErrors)
			{
				XElement domainsXml = executeResult.ResultXml.Descendants("Domains").FirstOrDefault();
				if (domainsXml != null)
				{
					DomainLoader loader = new DomainLoader();
					List<Domain> domains = domainsXml.Elements("Domain").Select(loader.CreateFromXml).ToList();
					finalResult.Result = domains;
				}
			}

			processDataResult(finalResult, dataResultHandler);
		}
		#endregion
	}
}
