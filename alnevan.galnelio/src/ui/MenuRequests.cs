/*
 * A collection of MenuRequest items, built from a name or from a PropertyCollection. Both
 * constructors pass the base class a factory that builds each MenuRequest from a
 * PropertyCollection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui
{
  public class MenuRequests : PropertiedCollection<MenuRequest>
  {
    public MenuRequests(string name)
      : base(name, createMenuRequest)
    { }

    public MenuRequests(PropertyCollection properties)
      : base(properties, createMenuRequest)
    { }

    /// <summary>
    /// Static because a constructor initializer cannot refer to instance members.
    /// </summary>
    private static MenuRequest createMenuRequest(PropertyCollection properties)
    {
      return new MenuRequest(properties);
    }

  }
}
