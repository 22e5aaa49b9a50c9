/*
 * Integer variant of an items field with no settings of its own. It only passes "Integer" to the
 * base constructor when created empty.
 */
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class IntegerItemsField : ItemsField< IntegerItemsField >
  {
    private static class Names
    {
      public const String Integer = "Integer";
    }

    public IntegerItemsField() : base(Names.Integer) { }
    public IntegerItemsField(PropertyCollection properties) : base(properties) { }
  }
}
