/*
 * Builds a weather-conditions command from a request's postal code, request type, time range and
 * partition, runs it through a CommandController, and passes the outcome to the caller's handler.
 * The result XML's WeatherConditionsSet element is parsed into a list only when the command
 * completed without errors.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.weather.loader;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.weather
{
	public  class WeatherController : ControllerBase
	{
		public WeatherController(ControllerSettings settings, ControllerState state)
			: base(settings, state){}

        public void GetWeatherConditions(GetConditionsRequest request, DataResultHandler<List<WeatherConditions>> dataHandler)
		{
			var weatherCommand = new Command(PlatformFeature.Weather, WeatherCommand.GetWeatherConditions);
			weatherCommand.AddParameter("PostalCode", request.PostalCode);
			weatherCommand.AddParameter("RequestType", request.RequestType);
			weatherCommand.AddParameter("RequestStartDateTime", request.StartDateTime);
			weatherCommand.AddParameter("RequestEndDateTime", request.EndDateTime);
			weatherCommand.AddParameter("PartitionId", request.PartitionId);

			var commandController = new CommandController(Settings, State);
			// The callback always reaches processDataResult, so the handler is called on failure
			// too, with Result left unset by this code.
			commandController.ExecuteCommand(weatherCommand, (ExecuteResult executeResult) =>
			{
				var result = new DataResult<List<WeatherConditions>>(executeResult);
				if (executeResult.CompletedWithoutErrors)
				{
					var loader = new WeatherConditionsLoader();
					// ToList materializes the loader's sequence before it is stored on the result.
					var conditionsList = loader.CreateListFromXml(executeResult.ResultXml.Element("WeatherConditionsSet")).ToList();

					result.Result = conditionsList;
				}
				processDataResult(result, dataHandler);
			});
		}
	}
}
