/*
 * A field visual with no settings of its own. It reports "Date" as its Type and passes that name
 * to the base constructor when created empty.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class Date : Field< Date >
  {
    private static class Names
    {
      public const String Date = "Date";
    }

    public override String Type => Names.Date;

    public Date() : base(Names.Date) { }
    public Date(PropertyCollection properties) : base(properties) { }
  }
}
