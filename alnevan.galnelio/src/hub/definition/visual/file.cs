/*
 * A field visual for files that adds one Filter string, stored as given with no parsing, and
 * reports "File" as its Type.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class File : Field< File >
  {
    private static class Names
    {
      public const String File = "File";
      public const String Filter = "Filter";
    }

    public override String Type
    {
      get { return Names.File; }
    }

    public String Filter()
    {
      return Properties.String(Names.Filter);
    }

    public File Filter(String filter)
    {
      Properties.String(Names.Filter, filter);
      return this;
    }

    public File() : base(Names.File) { }
    public File(PropertyCollection properties) : base(properties) { }
  }
}
