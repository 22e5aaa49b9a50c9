/*
 * Defines a field named "FieldSelector" that holds an ordered list of templates, each a group of
 * visuals. The templates live in a "Templates" child collection wrapped by a field. That field is
 * rebuilt in onPropertiesSet, created by the first Template call or by IBuild.Prepare, and walked
 * by culturize to pass the tokenizer down.
 */
namespace alnevan.galnelio.hub.definition.visual
{
  using alnevan.galnelio.collection;
  using alnevan.galnelio.property;
  using alnevan.galnelio.resourcebuilder;
  using System;

  public class FieldSelector : Field<FieldSelector>, IBuild
  {
    FieldSelectorTemplateCollection _templates;

    public override string Type
    {
      get
      {
        return "FieldSelector";
      }
    }

    public IOrdered<FieldSelectorTemplate> Templates()
    {
      return (IOrdered<FieldSelectorTemplate>) this._templates ?? OrderedHelper<FieldSelectorTemplate>.Empty;
    }

    public FieldSelector Template(FieldSelectorTemplate template)
    {
      this.createTemplates();
      this._templates.Add(template);
      return this;
    }

    /// <summary>
    /// The early return keeps the first wrapper, so templates added earlier stay in place.
    /// </summary>
    void createTemplates()
    {
      if (this._templates != null)
        return;
      this._templates = new FieldSelectorTemplateCollection(this.Properties.New("Templates"));
    }

    public FieldSelector()
      : base("FieldSelector")
    {
    }

    public FieldSelector(PropertyCollection properties)
      : base(properties)
    {
    }

    /// <summary>
    /// Base culturize runs first. With no templates loaded nothing more happens; otherwise each
    /// template forwards the tokenizer to its visuals.
    /// </summary>
    protected override void culturize(Func<string, string> tokenizer)
    {
      base.culturize(tokenizer);
      if (this._templates == null)
        return;
      foreach (FieldSelectorTemplate template in this._templates)
        template.Culturize(tokenizer);
    }

    /// <summary>
    /// Rebuilds the template list only when a Templates child is stored.
    /// </summary>
    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      PropertyCollection propertyCollection = this.Properties.Properties("Templates");
      if (propertyCollection == null)
        return;
      this._templates = new FieldSelectorTemplateCollection(propertyCollection);
    }

    /// <summary>
    /// Makes the template list non-null, even when it is empty.
    /// </summary>
    void IBuild.Prepare()
    {
      this.createTemplates();
    }

    static class Names
    {
      public const string FieldSelector = "FieldSelector";
      public const string Templates = "Templates";
    }
  }
}
