/*
 * Creates Visual objects from property collections by looking up a class registered under the
 * collection's property name.
 */
namespace alnevan.galnelio.hub.definition.visual
{
  using alnevan.galnelio.property;
  using alnevan.galnelio.utility;
  using System;

  public static class VisualFactory
  {
    static ActivationRegistry<Visual> _visualRegistry;

    static VisualFactory()
    {
      // Set up once in the static constructor: both name functions return the class name
      // unchanged, the registry is filled from the assembly that defines Visual, and construction
      // is bound to a constructor taking a single PropertyCollection.
      VisualFactory._visualRegistry = new ActivationRegistry<Visual>(className => className, className => className);
      VisualFactory._visualRegistry.FillRegistry(typeof (Visual).Assembly);
      VisualFactory._visualRegistry.BindConstructor(new Type[] { typeof (PropertyCollection) });
    }

    /// <summary>
    /// Passes the properties as the constructor argument; when the registry returns null, it throws
    /// NotImplementedException naming the unknown property name.
    /// </summary>
    public static Visual Create(PropertyCollection properties)
    {
      Visual visual = VisualFactory._visualRegistry.Create(properties.PropertyName, new object[] { properties });
      if (visual != null)
        return visual;
      throw new NotImplementedException(string.Format("Unknown Visual '{0}'", properties.PropertyName));
    }
  }
}
