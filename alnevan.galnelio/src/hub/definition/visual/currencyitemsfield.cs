/*
 * Currency variant of an items field that adds numeric limits: minimum value, maximum value,
 * maximum length and maximum decimal places. Each is stored as an integer property and falls back
 * to a default when unset.
 */
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class CurrencyItemsField : ItemsField< CurrencyItemsField >
  {
    private static class Names
    {
      public const String Currency = "Currency";
      public const String MinValue = "MinValue";
      public const String MaxValue = "MaxValue";
      public const String MaxLength = "MaxLength";
      public const String MaxDecimalPlaces = "MaxDecimalPlaces";
    }

    public Int32 MinValue()
    {
      // When unset, the range runs from -999999999 to 999999999, so an unconfigured field still
      // has finite bounds that fit in Int32.
      return Properties.IntOrDefault(Names.MinValue, -999999999).Value;
    }

    public CurrencyItemsField MinValue(Int32 minValue)
    {
      Properties.Int(Names.MinValue, minValue);
      return this;
    }

    public Int32 MaxValue()
    {
      return Properties.IntOrDefault(Names.MaxValue, 999999999).Value;
    }

    public CurrencyItemsField MaxValue(Int32 maxValue)
    {
      Properties.Int(Names.MaxValue, maxValue);
      return this;
    }

    public Int32 MaxLength()
    {
      // Zero is the unset default for MaxLength.
      return Properties.IntOrDefault(Names.MaxLength, 0).Value;
    }

    public CurrencyItemsField MaxLength(Int32 maxLength)
    {
      Properties.Int(Names.MaxLength, maxLength);
      return this;
    }

    public Int32 MaxDecimalPlaces()
    {
      // Zero is also the unset default for MaxDecimalPlaces. How a consumer reads zero is not
      // decided in this class.
      return Properties.IntOrDefault(Names.MaxDecimalPlaces, 0).Value;
    }

    public CurrencyItemsField MaxDecimalPlaces(Int32 maxDecimalPlaces)
    {
      Properties.Int(Names.MaxDecimalPlaces, maxDecimalPlaces);
      return this;
    }

    public CurrencyItemsField() : base(Names.Currency) { }
    public CurrencyItemsField(PropertyCollection properties) : base(properties) { }
  }
}
