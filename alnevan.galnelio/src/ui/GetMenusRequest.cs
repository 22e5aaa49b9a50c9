/*
 * A request type with no members and an empty constructor.
 */
namespace alnevan.galnelio.ui
{
  public class GetMenusRequest
  {
    public GetMenusRequest()
    { }
  }
}
