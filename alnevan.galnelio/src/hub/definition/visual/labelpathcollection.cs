/*
 * An ordered collection of LabelPath entries plus a Default path string, which LabelPathEvaluator
 * returns when no entry applies. The parameterless constructor names the collection "LabelPaths",
 * and the String constructor allows another name. createLabelPath is handed to the base to wrap
 * each child property collection in a LabelPath.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class LabelPathCollection : PropertiedCollection<LabelPath>
  {
    protected static class Names
    {
      public const String LabelPaths = "LabelPaths";
      public const String Default = "Default";
    }

    public String Default()
    {
      // Read by LabelPathEvaluator only after every entry has failed to match. An empty value
      // counts as no default.
      return Properties.String(Names.Default);
    }

    public LabelPathCollection Default(String @default)
    {
      Properties.String(Names.Default, @default);
      return this;
    }

    public LabelPathCollection() : base(Names.LabelPaths, createLabelPath) { }
    public LabelPathCollection(String collectionName) : base(collectionName, createLabelPath) { }
    public LabelPathCollection(PropertyCollection properties) : base(properties, createLabelPath) { }
    private static LabelPath createLabelPath(PropertyCollection properties)
    {
      return new LabelPath(properties);
    }
  }
}
