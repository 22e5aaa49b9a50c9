/*
 * Carries the postal code, request type, start and end times and partition id for a weather
 * conditions request.
 */
using System;

namespace alnevan.galnelio.weather
{
	public class GetConditionsRequest
	{
		public string PostalCode { get; set; }
		public WeatherConditionsRequestType RequestType { get; set; }
		public DateTime StartDateTime { get; set; }
		public DateTime EndDateTime { get; set; }
		public long PartitionId { get; set; }
	}
}
