using System;
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.command;
using alnevan.galnelio.data;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.timezone.loader;

using Xml = System.Xml.Linq;

namespace alnevan.galnelio.timezone
{
	/// <summary>
	/// Provides methods for interacting with Alnevan time zones.
	/// </summary>
	public class TimeZoneController : ControllerBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TimeZoneController"/> class.
		/// </summary>
		/// <param name="settings">
		/// The <see cref="ControllerSettings"/>.
		/// </param>
		/// <param name="controllerState">
		/// The <see cref="ControllerState"/>.
		/// </param>
		public TimeZoneController(ControllerSettings settings, ControllerState controllerState)
			: base(settings, controllerState)
		{
		}

		#endregion

		#region Members

		/// <summary>
		/// Fetches a single time zone by id, with names localized to cultureCode, and hands the
		/// outcome to dataResultHandler through processDataResult whether or not the command
		/// succeeded.
		/// </summary>
		public void GetTimeZone(string cultureCode, long timeZoneId, DataResultHandler<TimeZone> dataResultHandler)
		{
			//Build the Command to retrieve the TimeZone
			Command command = new Command(PlatformFeature.TimeZone, TimeZoneCommand.GetTimeZone);
			
			//Specify the cultureCode under which to localize the results of the call
			command.AddParameter("CultureCode", cultureCode);

			//Specify the TimeZoneId
			command.AddParameter("TimeZoneId", timeZoneId);

			//Create the CommandController and invoke the GetTimeZone command
			CommandController controller = new CommandController(Settings, State);
			controller.ExecuteCommand(command, delegate(ExecuteResult executeResult)
			{
				DataResult<TimeZone> dataResult = new DataResult<TimeZone>(executeResult);

				// Result is only filled on success; on errors the handler gets the errors from
				// executeResult and Result is left unset.
				if (executeResult.CompletedWithoutErrors)
				{
					TimeZoneLoader loader = new TimeZoneLoader();
					// The time zone is read from a TimeZone child element of the result XML, so a
					// renamed element would leave nothing to load.
					Xml.XElement resultXml = executeResult.ResultXml.Element("TimeZone");
					dataResult.Result = loader.CreateFromXml(resultXml);
				}

				//Process the data result.
				processDataResult(dataResult, dataResultHandler);
			});
		}
		
		/// <summary>
		/// Gets a <see cref="List{T}"/> of <see cref="TimeZone"/> for a specific culture.
		/// </summary>
		/// <param name="cultureCode">
		/// The culture code for which to localize the TimeZone names.
		/// </param>
		/// <param name="dataResultHandler">
		/// The <see cref="List{T}"/> of <see cref="TimeZone"/> for the specified culture.
		/// </param>
		public void GetTimeZones(string cultureCode, DataResultHandler<List<TimeZone>> dataResultHandler)
		{
			//Build the Command to retrieve the TimeZone list
			Command command = new Command(PlatformFeature.TimeZone, TimeZoneCommand.GetTimeZonesList);
			// Names in the list are localized to this culture code.
			command.AddParameter("CultureCode", cultureCode);

			//Create the CommandController and invoke the GetTimeZonesList command.
			CommandController commandController = new CommandController(Settings, State);
			commandController.ExecuteCommand(command, delegate(ExecuteResult executeResult)
			{
				DataResult<List<TimeZone>> getTimeZonesDataResult = new DataResult<List<TimeZone>>(executeResult);

				//If successful, create TimeZones from the returned XML
				if (getTimeZonesDataResult.CompletedWithoutErrors)
				{
					// The list is read from a TimeZones child element of the result XML.
					Xml.XElement resultXml = executeResult.ResultXml.Element("TimeZones");

					TimeZoneLoader loader = new TimeZoneLoader();
					// ToList turns the loader's output into the List that the handler type
					// requires.
					getTimeZonesDataResult.Result = loader.CreateListFromXml(resultXml).ToList();
				}

				//Process the data result
				processDataResult(getTimeZonesDataResult, dataResultHandler);
			});
		}
		#endregion Members
	}
}
