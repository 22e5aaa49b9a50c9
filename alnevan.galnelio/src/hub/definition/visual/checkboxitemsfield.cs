/*
 * Check box variant of an items field that adds one IsEnabled flag, stored as a boolean property.
 */
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class CheckBoxItemsField : ItemsField< CheckBoxItemsField >
  {
    private static class Names
    {
      public const String CheckBox = "CheckBox";
      public const String IsEnabled = "IsEnabled";
    }

    public Boolean IsEnabled()
    {
      // An unset flag reads as true, so the field counts as enabled unless IsEnabled(false) has
      // been stored.
      return Properties.BoolOrDefault(Names.IsEnabled, true).Value;
    }

    public CheckBoxItemsField IsEnabled(Boolean isEnabled)
    {
      Properties.Bool(Names.IsEnabled, isEnabled);
      return this;
    }

    public CheckBoxItemsField() : base(Names.CheckBox) { }
    public CheckBoxItemsField(PropertyCollection properties) : base(properties) { }
  }
}
