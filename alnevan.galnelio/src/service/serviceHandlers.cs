/*
 * Result callbacks for API and hub services, plus an error callback that returns a bool.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.service {

	public delegate void ApiServiceResultHandler(ApiServiceResult result);

	public delegate void HubServiceResultHandler(HubServiceResult result);

	public delegate bool ServiceErrorHandler(Result resultWithError);
}
