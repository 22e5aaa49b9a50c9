/*
 * Defines a template named "Template" that is itself a collection of visuals, with a default flag
 * and a string value. Each child entry becomes a Visual through VisualFactory.Create, which
 * chooses the class by the entry's property name.
 */
namespace alnevan.galnelio.hub.definition.visual
{
  using alnevan.galnelio.property;
  using System;

  public class FieldSelectorTemplate : PropertiedCollection<Visual>
  {
    public bool Default()
    {
      // An unset Default reads as false, so .Value never sees null.
      return this.Properties.BoolOrDefault("Default", new bool?(false)).Value;
    }

    public FieldSelectorTemplate Default(bool @default)
    {
      this.Properties.Bool("Default", new bool?(@default));
      return this;
    }

    public string Value()
    {
      return this.Properties.String("Value");
    }

    public FieldSelectorTemplate Value(string value)
    {
      this.Properties.String("Value", value);
      return this;
    }

    public FieldSelectorTemplate()
      : base("Template", new Func<PropertyCollection, Visual>(VisualFactory.Create))
    {
    }

    public FieldSelectorTemplate(PropertyCollection properties)
      : base(properties, new Func<PropertyCollection, Visual>(VisualFactory.Create))
    {
    }

    /// <summary>
    /// Walks every visual in order and lets each one apply the tokenizer.
    /// </summary>
    public void Culturize(Func<string, string> tokenizer)
    {
      foreach (Visual visual in this)
        visual.Culturize(tokenizer);
    }

    static class Names
    {
      public const string Template = "Template";
      public const string Default = "Default";
      public const string Value = "Value";
    }
  }
}
