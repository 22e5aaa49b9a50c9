/*
 * A ServiceResult whose Payload is always the fixed string "Hub"; the copy constructor passes an
 * existing result to the base.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.message;

namespace alnevan.galnelio.service
{
  public class HubServiceResult : ServiceResult
  {
    public override string Payload
    {
      get { return "Hub"; }
    }

    public HubServiceResult() {}
    public HubServiceResult(ServiceResult serviceResult)
      : base(serviceResult) { }
  }
}
