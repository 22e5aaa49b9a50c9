/*
 * A field visual that adds an optional default time, stored as a nullable TimeSpan property under
 * "DefaultTime".
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  /// <summary>
  /// Inside this namespace the name DateTime refers to this class, not System.DateTime.
  /// </summary>
  public class DateTime : Field< DateTime >
  {
    private static class Names
    {
      public const String DateTime = "DateTime";
      public const String DefaultTime = "DefaultTime";
    }

    public TimeSpan? DefaultTime()
    {
      // Returns null when no default time is stored. The setter also accepts null.
      return Properties.TimeSpanOrDefault(Names.DefaultTime);
    }

    public DateTime DefaultTime(TimeSpan? defaultTime)
    {
      Properties.TimeSpan(Names.DefaultTime, defaultTime);
      return this;
    }

    public override String Type => Names.DateTime;

    public DateTime() : base(Names.DateTime) { }
    public DateTime(PropertyCollection properties) : base(properties) { }
  }
}
