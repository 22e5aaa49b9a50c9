/*
 * Field selector variant of an items field that holds an ordered list of templates in a child
 * collection named "Templates", created on first use. Templates() returns a shared empty ordered
 * list when there is no collection, so readers need no null check, while Template() creates the
 * collection on the first add. onPropertiesSet rebuilds the wrapper from loaded properties,
 * culturize passes the tokenizer on to every template, and IBuild.Prepare makes sure the
 * collection exists.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class FieldSelectorItemsField : ItemsField< FieldSelectorItemsField >, IBuild
  {
    private static class Names
    {
      public const String FieldSelector = "FieldSelector";
      public const String Templates = "Templates";
    }

    private FieldSelectorTemplateCollection _templates;

    public IOrdered<FieldSelectorTemplate> Templates()
    {
      // Returns the empty helper instead of creating the collection, so reading never creates the
      // child collection.
      return _templates ?? OrderedHelper<FieldSelectorTemplate>.Empty;
    }

    public FieldSelectorItemsField Template(FieldSelectorTemplate template)
    {
      // Templates are appended in call order.
      createTemplates();
      _templates.Add(template);
      return this;
    }

    private void createTemplates()
    {
      if ( _templates == null )
      {
        _templates = new FieldSelectorTemplateCollection(Properties.New(Names.Templates));
      }
    }

    public FieldSelectorItemsField() : base(Names.FieldSelector) { }
    public FieldSelectorItemsField(PropertyCollection properties) : base(properties) { }

    internal override void culturize(Func<String, String> tokenizer)
    {
      base.culturize(tokenizer);
      if ( _templates != null )
      {
        foreach ( FieldSelectorTemplate template in _templates )
        {
          // Each template is culturized after the base step has run.
          template.Culturize(tokenizer);
        }
      }
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      PropertyCollection templates = Properties.Properties(Names.Templates);
      if ( templates != null )
      {
        _templates = new FieldSelectorTemplateCollection(templates);
      }
    }

    void IBuild.Prepare()
    {
      // Makes sure the Templates collection exists before a build, even when no template was
      // added.
      createTemplates();
    }
  }
}
