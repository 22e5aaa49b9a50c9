/*
 * Date and time variant of an items field. It adds an optional default time, stored as a nullable
 * TimeSpan property under "DefaultTime".
 */
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class DateTimeItemsField : ItemsField< DateTimeItemsField >
  {
    private static class Names
    {
      public const String DateTime = "DateTime";
      public const String DefaultTime = "DefaultTime";
    }

    public TimeSpan? DefaultTime()
    {
      // An unset default reads as null, so callers must handle the case where no time is given.
      return Properties.TimeSpanOrDefault(Names.DefaultTime);
    }

    public DateTimeItemsField DefaultTime(TimeSpan? defaultTime)
    {
      Properties.TimeSpan(Names.DefaultTime, defaultTime);
      return this;
    }

    public DateTimeItemsField() : base(Names.DateTime) { }
    public DateTimeItemsField(PropertyCollection properties) : base(properties) { }
  }
}
