/*
 * Single-method contract that runs an API request and reports through a handler.
 */
namespace alnevan.galnelio.service {

	public interface IPlatformService {
		void ExecuteRequest(ApiServiceRequest serviceRequest, ApiServiceResultHandler serviceResultHandler);
	}
}
