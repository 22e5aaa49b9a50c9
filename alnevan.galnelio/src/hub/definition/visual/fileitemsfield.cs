/*
 * File variant of an items field with no settings of its own. It only passes "File" to the base
 * constructor when created empty.
 */
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class FileItemsField : ItemsField< FileItemsField >
  {
    private static class Names
    {
      public const String File = "File";
    }

    public FileItemsField() : base(Names.File) { }
    public FileItemsField(PropertyCollection properties) : base(properties) { }
  }
}
