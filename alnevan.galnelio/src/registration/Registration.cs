/*
 * Runs a batch of registrations described by a Configuration, all through an IRegistrationService.
 * For each domain it builds one company, saves and registers an activation for every user in turn,
 * then runs the domain's scenarios. Run picks the service, building the network one from
 * ActivationServiceUrl when none was injected, and executes on the calling thread or on a
 * thread-pool thread. Progress text accumulates in CurrentStatus, whose StringBuilder also serves
 * as the lock guarding it and CurrentActivationId, and is passed to OnStatus subscribers. Complete
 * turns true only after every domain finishes; a failure appends a message and is rethrown only
 * when requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading; 
using alnevan.galnelio.scenario.loader;
using alnevan.galnelio.scenario;
using alnevan.galnelio.registration.config;
using alnevan.galnelio.utility;
using alnevan.galnelio.backend;

namespace alnevan.galnelio.registration
{
	public class Registration
	{
		public delegate void StatusHandler(string status);
		public event StatusHandler OnStatus;

		private bool _synchronous;
		private bool _rethrowExceptions;
		private IRegistrationService _registrationService;

		public Guid RegistrationId { get; set; }
		public Configuration Configuration { get; set; }
		public StringBuilder CurrentStatus { get; set; }
		public bool Complete { get; set; }
		public long CurrentActivationId { get; set; }
		public string ActivationServiceUrl { get; set; }


		public Registration(bool synchronous, bool rethrowExceptions)
		{
			_synchronous = synchronous;
			_rethrowExceptions = rethrowExceptions;
			this.CurrentStatus = new StringBuilder();
		}

		public Registration()
			: this(false, false)
		{
		}

		public Registration(IRegistrationService registrationService, bool synchronous, bool rethrowExceptions)
			: this(synchronous, rethrowExceptions)
		{
			_registrationService = registrationService;
		}


		public void Run()
		{
			if (_registrationService == null)
			{
				// Built here rather than in the constructor so ActivationServiceUrl can be set
				// after construction; an injected service is left as it is.
				_registrationService = new NetworkRegistrationService(new ActivationController(ActivationServiceUrl));
			}

			if (_synchronous == true)
			{
				this.run(this);
			}
			else
			{
				// Asynchronous mode returns at once, and callers learn the outcome from Complete
				// and CurrentStatus.
				System.Threading.ThreadPool.QueueUserWorkItem(this.run, this);
			}
		}


		private void run(object state)
		{
			// Run passes this object as the state, so context and this are the same instance.
			Registration context = state as Registration;
			Configuration config = context.Configuration;
			try
			{
				foreach (Domain domain in config.Domains)
				{
					// Keeping old behavior of replacing characters we don't accept with underscore.
					// Replace instead of reject so we don't break users' previously written configs.
					// That is, the regex operation within this block will rarely, if ever, run.
					var companyIdentifierFixed = Regex.Replace(domain.CompanyIdentifier, "[^a-zA-Z0-9_\\-().]", "_");
					// For example "My Co!" becomes "My_Co_", which differs from the original, so
					// the change is reported and the fixed key is written back to the domain,
					// where the scenario runs below also read it.
					if (companyIdentifierFixed != domain.CompanyIdentifier)
					{
						var companyIdentifierMessage = string.Format("The CompanyIdentifier {0} for Company {1} has invalid characters. Changing to {2}.", domain.CompanyIdentifier, domain.CompanyName, companyIdentifierFixed);
						context.CurrentStatus.AppendLine(companyIdentifierMessage);
						setStatus(companyIdentifierMessage);
						domain.CompanyIdentifier = companyIdentifierFixed;
					}

					// One company object is shared by every user of this domain: the first user
					// creates it, and its Type flips afterwards. Time zone and currency are fixed
					// here, not read from the configuration.
					ActivationCompany company = new ActivationCompany()
					{
						Name = domain.CompanyName,
						DomainKey = domain.CompanyIdentifier,
						Country = domain.Country,
						City = domain.City,
						StateProvince = domain.StateProvince,
						PostalCode = domain.PostalCode,
						Type = CompanyType.New,
						TimeZone = "-5,1,15",
						CurrencyCode = "USD"
					};

					foreach (DomainUser domainUser in domain.DomainUsers)
					{
						//setup the activation for this domain user
						Activation activation = new Activation()
						{
							IsActive = true,
							FirstName = domainUser.FirstName,
							LastName = domainUser.LastName,
							Password = HashHelper.GetMd5Hash(domainUser.Password),
							EmailAddress = domainUser.EmailAddress,
							ChallengeQuestion = domainUser.ChallengeQuestion,
							ChallengeAnswer = domainUser.ChallengeAnswer,
							TimeZone = domainUser.Timezone,
							Company = company
						};

						// Separates this user's block from earlier output with a blank line.
						if (context.CurrentStatus.Length > 0)
						{
							context.CurrentStatus.AppendLine();
						}


						string domainStatus;
						if (company.Type == CompanyType.New)
						{
							domainStatus = string.Format("Creating new company {0} with admin user {1} {2}...", company.Name, domainUser.FirstName, domainUser.LastName);
						}
						else
						{
							domainStatus = string.Format("Joining company {0} with domain user {1} {2}...", company.Name, domainUser.FirstName, domainUser.LastName);
						}

						context.CurrentStatus.AppendLine(domainStatus);
						setStatus(domainStatus);

						// Saving first yields the server-assigned Id, which CurrentActivationId
						// exposes so getStatus below can fetch this activation's steps.
						activation = _registrationService.SaveActivation(activation);
						

						
						context.CurrentActivationId = activation.Id;

						// Culture, auto-join and licenses are set only on the saved copy returned
						// by the server, so they go out with Register, not with the save.
						activation.CultureCode = domainUser.Language;
						activation.AutoJoin = true;
						activation.Licenses = new List<ActivationLicense>();
						foreach (Product product in domain.Products)
						{
							activation.Licenses.Add(new ActivationLicense()
							{
								ProductName = product.ProductName,
								Count = product.Licenses
							});
						}

						

						// Passes true whatever the instance's mode, so each user finishes
						// registering before its steps are read and before the next user starts.
						_registrationService.Register(activation, true);

						// Dump the activation step messages into the context status without showing a final message.
						var activationStatus = getStatus(context);
						// The id is zeroed under the same lock, so a later getStatus call returns
						// this text as it is instead of fetching and appending the steps again.
						lock (context.CurrentStatus)
						{
							context.CurrentActivationId = 0;
							context.CurrentStatus.Clear();
							context.CurrentStatus.Append(activationStatus);
						}

						company.Type = CompanyType.Existing;

					}

					if (domain.Scenarios != null)
					{
						// Scenarios run after all of the domain's users, numbered from 0 in the
						// status text, each synchronously under the corrected CompanyIdentifier.
						for (int i = 0; i < domain.Scenarios.Count; i++)
						{
							Scenario scenario = domain.Scenarios[i];

							var scenarioStatus = string.Format("Running scenario #{0}", i);
							context.CurrentStatus.AppendLine(scenarioStatus);
							setStatus(scenarioStatus);

							_registrationService.RunScenario(domain.CompanyIdentifier, scenario, true);
						}
					}


				}


				// All earlier status text is replaced by a single completion line.
				lock (context.CurrentStatus)
				{
					context.CurrentActivationId = 0;
					context.CurrentStatus.Clear();
					context.CurrentStatus.Append("*** REGISTRATIONS COMPLETE ***");
					context.Complete = true;
				}
			}
			catch (Exception ex)
			{
				// Earlier text is kept and the error appended, while Complete stays false; without
				// rethrowExceptions the exception ends here.
				lock (context.CurrentStatus)
				{
					context.CurrentActivationId = 0;
					context.CurrentStatus.AppendLine("An error occurred during registration: " + ex.Message);
				}

				if (_rethrowExceptions == true)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Reads the id under the lock and returns the plain text when it is 0. Otherwise it
		/// fetches the steps outside the lock so the network call does not hold it, then copies the
		/// text and appends each step's StatusMessage on its own line. Any failure, including the
		/// fetch, gives a retry message instead of an exception.
		/// </summary>
		private string getStatus(Registration context)
		{
			try
			{
				long activationId = 0;
				lock (context.CurrentStatus)
				{
					if (context.CurrentActivationId == 0)
					{
						return context.CurrentStatus.ToString();
					}
					else
					{
						activationId = context.CurrentActivationId;
					}
				}

				List<ActivationStep> steps = _registrationService.GetActivationSteps(context.CurrentActivationId, "en");

				lock (context.CurrentStatus)
				{
					if (activationId == 0)
					{
						return context.CurrentStatus.ToString();
					}
					else
					{
						StringBuilder sb = new StringBuilder(context.CurrentStatus.ToString());
						steps.ForEach(step =>
						{
							sb.AppendLine(step.StatusMessage);
						});

						return sb.ToString();
					}
				}
			}
			catch
			{
				return "Fetching status failed. Will retry...";
			}
		}

		/// <summary>
		/// The delegate is copied first, so a subscriber removed between the null check and the
		/// call cannot cause a null invocation.
		/// </summary>
		private void setStatus(string content)
		{
			var handler = this.OnStatus;
			if (handler != null)
			{
				handler(content);
			}
		}
	}
}
