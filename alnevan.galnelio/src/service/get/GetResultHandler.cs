/*
 * Callback that receives the result of a get request.
 */
namespace alnevan.galnelio.service.get {

	public delegate void GetResultHandler(GetResult getResult);
}
