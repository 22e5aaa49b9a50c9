/*
 * A field visual that adds no settings of its own. It reports "AutoNumber" as its Type and passes
 * the same name to the base constructor when created empty.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class AutoNumber : Field<AutoNumber>
  {
    private static class Names
    {
      public const String AutoNumber = "AutoNumber";
    }

    public override String Type => Names.AutoNumber;

    public AutoNumber() : base(Names.AutoNumber) { }
    public AutoNumber(PropertyCollection properties) : base(properties) { }
  }
}
