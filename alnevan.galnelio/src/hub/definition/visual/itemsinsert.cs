/*
 * Stores, under a property collection named "Insert" when created empty, an ordered list of
 * assignments, a Disabled flag, and optional EnabledWhen and VisibleWhen conditions. The
 * assignments and each condition slot live in child collections created only on first use, and
 * Assignments() returns a shared empty list until then. onPropertiesSet rebuilds all three
 * wrappers from loaded properties. Culturize passes a tokenizer on to every assignment, and
 * IBuild.Prepare makes sure the assignment collection exists before a build.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
  public class ItemsInsert : Propertied, IBuild
  {
    /// <summary>
    /// Stays null until the first Assignment call, Prepare, or a load that finds stored
    /// assignments.
    /// </summary>
    protected AssignmentCollection _assignments;
    protected ConditionCollection _enabledWhen;
    protected ConditionCollection _visibleWhen;

    private static class Names
    {
      public const String ItemsInsert = "Insert";
      public const String Assignments = "Assignments";
      public const String Disabled = "Disabled";
      public const String EnabledWhen = "EnabledWhen";
      public const String VisibleWhen = "VisibleWhen";
    }

    public ItemsInsert Assignment(Assignment assignment)
    {
      // Creates the collection on the first add. Later adds append in call order.
      createAssignments();
      _assignments.Add(assignment);
      return this;
    }

    private void createAssignments()
    {
      if ( _assignments == null )
      {
        _assignments = new AssignmentCollection(Properties.New(Names.Assignments));
      }
    }

    public ItemsInsert RemoveAssignment(Assignment assignment)
    {
      // Removing from a collection that was never created does nothing, because of the
      // null-conditional call.
      _assignments?.Remove(assignment);
      return this;
    }

    public IOrdered<Assignment> Assignments()
    {
      // Returns the shared empty ordered list when nothing was added, so callers never receive
      // null.
      return _assignments ?? OrderedHelper<Assignment>.Empty;
    }

    public bool Disabled()
    {
      // An unset flag reads as false.
      return Properties.BoolOrDefault(Names.Disabled, false).Value;
    }

    public ItemsInsert Disabled(bool disabled)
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
      // Returns only the first condition, or null when the slot was never created or has been
      // emptied.
      return _enabledWhen.FirstOrDefault();
    }

    public ItemsInsert EnabledWhen(condition.Condition enabledWhen)
    {
      // Clearing first makes a new condition replace the old one. A null argument only empties the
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
      return _visibleWhen.FirstOrDefault();
    }

    public ItemsInsert VisibleWhen(condition.Condition visibleWhen)
    {
      // Same replace rule as EnabledWhen: clear the slot, then add only when the argument is
      // non-null.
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

    public ItemsInsert() : base(Names.ItemsInsert) { }
    public ItemsInsert(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      // Each child collection is rebuilt on its own. A missing one leaves its field null, which
      // the getters treat as empty.
      PropertyCollection assignments = Properties.Properties(Names.Assignments);
      if ( assignments != null )
      {
        _assignments = new AssignmentCollection(assignments);
      }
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

    public void Culturize(Func<String, String> tokenizer)
    {
      // Public entry point that calls the virtual culturize, so subclasses can extend what is
      // culturized.
      culturize(tokenizer);
    }

    protected virtual void culturize(Func<String, String> tokenizer)
    {
      // Only the assignments are passed the tokenizer. The conditions and the flag are left as
      // they are.
      if ( _assignments != null )
      {
        foreach ( Assignment assignment in _assignments )
        {
          assignment.Culturize(tokenizer);
        }
      }
    }

    void IBuild.Prepare()
    {
      // Makes sure the Assignments collection exists before a build, even when no assignment was
      // added.
      createAssignments();
    }
  }
}
