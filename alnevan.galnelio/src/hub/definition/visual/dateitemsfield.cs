/*
 * Date variant of an items field with no settings of its own. It only passes "Date" to the base
 * constructor when created empty.
 */
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class DateItemsField : ItemsField< DateItemsField >
  {
    private static class Names
    {
      public const String Date = "Date";
    }

    public DateItemsField() : base(Names.Date) { }
    public DateItemsField(PropertyCollection properties) : base(properties) { }
  }
}
