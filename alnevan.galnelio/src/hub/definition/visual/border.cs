/*
 * Describes a border as two free-form strings, brush and thickness, held in a property collection
 * that is named "Border" when created empty. Each setter writes its value and returns the same
 * instance so calls can be chained. The getters return the stored string with no parsing and no
 * default.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class Border : Propertied
  {
    private static class Names
    {
      public const String Brush = "Brush";
      public const String Thickness = "Thickness";
      public const String Border = "Border";
    }

    public String Brush()
    {
      return Properties.String(Names.Brush);
    }

    public Border Brush(String brush)
    {
      Properties.String(Names.Brush, brush);
      return this;
    }

    public String Thickness()
    {
      return Properties.String(Names.Thickness);
    }

    public Border Thickness(String thickness)
    {
      Properties.String(Names.Thickness, thickness);
      return this;
    }

    public Border() : base(Names.Border) { }
    public Border(PropertyCollection properties) : base(properties) { }
  }
}
