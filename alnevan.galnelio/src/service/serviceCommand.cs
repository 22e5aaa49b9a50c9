/*
 * Enums naming service kinds and asynchronous or synchronous threading.
 */
namespace alnevan.galnelio.service
{
	public enum ServiceType
	{
		Authentication,
		Client,
		Community,
		Domain,
		Gateway
	}

	public enum ThreadingType
	{
		Asynchronous,
		Synchronous
	}
}
