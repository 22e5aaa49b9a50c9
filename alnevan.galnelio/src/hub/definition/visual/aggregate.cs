/*
 * Defines a field visual that stores an aggregate kind and an optional filter condition in its
 * property collection. The kind is an enum stored under the key "Type", which is separate from the
 * overridden Type property; that property always reports "Aggregate". The condition lives in a
 * child collection that is created only when first needed. onPropertiesSet rebuilds the wrapper
 * for that collection from loaded properties, so Where() can see conditions that were stored
 * earlier.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
  public class Aggregate : Field<Aggregate>
  {
    private static class Names
    {
      public const String Aggregate = "Aggregate";
      public const String Type = "Type";
      public const String Where = "Where";
    }

    protected ConditionCollection _where;

    public override String Type
    {
      get { return Names.Aggregate; }
    }

    public AggregateType AggregateType()
    {
      // A missing kind reads as AggregateType.None instead of failing.
      return Properties.EnumOrDefault<AggregateType>(Names.Type, visual.AggregateType.None);
    }

    public Aggregate AggregateType(AggregateType aggregateType)
    {
      Properties.Enum<AggregateType>(Names.Type, aggregateType);
      return this;
    }

    public condition.Condition Where()
    {
      if ( _where == null )
      {
        return null;
      }
      // Only the first condition is exposed, and the setter keeps at most one.
      return _where.FirstOrDefault();
    }

    public Aggregate Where(condition.Condition where)
    {
      // Clearing first makes the setter replace the old condition instead of appending to it. A
      // null argument only empties an existing slot, and Where() then returns null through
      // FirstOrDefault.
      _where?.Clear();

      if ( where != null )
      {
        if ( _where == null )
        {
          // The child collection is created on the first non-null set only.
          _where = new ConditionCollection(Properties.New(Names.Where));
        }
        _where.Add(where);
      }

      return this;
    }

    public Aggregate() : base(Names.Aggregate) { }
    public Aggregate(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      // Without this, Where() would return null after loading even when a Where collection is
      // stored.
      PropertyCollection where = Properties.Properties(Names.Where);
      if ( where != null )
      {
        _where = new ConditionCollection(where);
      }
    }  }
}
