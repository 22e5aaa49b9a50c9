/*
 * Stores a Disabled flag and optional EnabledWhen and VisibleWhen conditions under a property
 * collection that is named "Delete" when created empty. Each condition slot holds at most one
 * condition in a child collection created on first use. The setters clear the slot before adding.
 * onPropertiesSet rebuilds both wrappers from loaded properties, so the getters work after
 * loading.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
  public class ItemsDelete : Propertied
  {
    protected ConditionCollection _enabledWhen;
    protected ConditionCollection _visibleWhen;

    private static class Names
    {
      public const String ItemsDelete = "Delete";
      public const String Disabled = "Disabled";
      public const String EnabledWhen = "EnabledWhen";
      public const String VisibleWhen = "VisibleWhen";
    }

    public Boolean Disabled()
    {
      // An unset flag reads as false.
      return Properties.BoolOrDefault(Names.Disabled, false).Value;
    }

    public ItemsDelete Disabled(Boolean disabled)
    {
      Properties.Bool(Names.Disabled, disabled);
      return this;
    }

    public condition.Condition EnabledWhen()
    {
      if ( _enabledWhen == null )
      {
        return null;
      }
      // Returns only the first condition. The result is null when no condition was set or loaded,
      // and also after a null set, because the slot is then empty.
      return _enabledWhen.FirstOrDefault();
    }

    public ItemsDelete EnabledWhen(condition.Condition enabledWhen)
    {
      // Clearing first makes a new condition replace the old one. A null argument just empties the
      // slot.
      _enabledWhen?.Clear();

      if ( enabledWhen != null )
      {
        if ( _enabledWhen == null )
        {
          // The child collection is created on the first non-null set only.
          _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
        }
        _enabledWhen.Add(enabledWhen);
      }

      return this;
    }

    public condition.Condition VisibleWhen()
    {
      if ( _visibleWhen == null )
      {
        return null;
      }
      // Same pattern as EnabledWhen: at most one condition is kept, and null is returned when the
      // slot is missing or empty.
      return _visibleWhen.FirstOrDefault();
    }

    public ItemsDelete VisibleWhen(condition.Condition visibleWhen)
    {
      // Clearing first gives replace semantics, and a null argument empties the slot.
      _visibleWhen?.Clear();

      if ( visibleWhen != null )
      {
        if ( _visibleWhen == null )
        {
          _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
        }
        _visibleWhen.Add(visibleWhen);
      }

      return this;
    }

    public ItemsDelete() : base(Names.ItemsDelete) { }
    public ItemsDelete(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      // Each slot is read on its own. A missing collection leaves its field null, so its getter
      // returns null.
      PropertyCollection enabledWhen = Properties.Properties(Names.EnabledWhen);
      if ( enabledWhen != null )
      {
        _enabledWhen = new ConditionCollection(enabledWhen);
      }
      PropertyCollection visibleWhen = Properties.Properties(Names.VisibleWhen);
      if ( visibleWhen != null )
      {
        _visibleWhen = new ConditionCollection(visibleWhen);
      }
    }
  }
}
