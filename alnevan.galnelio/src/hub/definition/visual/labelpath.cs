/*
 * One candidate path: a Path string paired with an optional Condition, both kept in the property
 * collection. LabelPathEvaluator uses the Condition to decide whether this entry applies. The
 * condition slot holds at most one condition in a child collection created on first use.
 * onPropertiesSet rebuilds that collection from loaded properties.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
  public class LabelPath : Propertied
  {
    protected static class Names
    {
      public const String LabelPath = "LabelPath";
      public const String Condition = "Condition";
      public const String Path = "Path";
    }

    /// <summary>
    /// Stays null until a non-null condition is set or a stored Condition collection is loaded.
    /// </summary>
    private ConditionCollection _condition;

    public String Path()
    {
      return Properties.String(Names.Path);
    }

    public LabelPath Path(String path)
    {
      Properties.String(Names.Path, path);
      return this;
    }

    public LabelPath() : base(Names.LabelPath) { }
    public LabelPath(PropertyCollection properties) : base(properties) { }

    public condition.Condition Condition()
    {
      if ( _condition == null )
      {
        return null;
      }
      // Returns only the first condition. A null result means the entry always matches in
      // LabelPathEvaluator.
      return _condition.FirstOrDefault();
    }

    public LabelPath Condition(condition.Condition condition)
    {
      // Clearing first gives replace semantics. A null argument empties the slot, which makes the
      // entry unconditional.
      _condition?.Clear();

      if ( condition != null )
      {
        if ( _condition == null )
        {
          // The child collection is created on the first non-null set only.
          _condition = new ConditionCollection(Properties.New(Names.Condition));
        }
        _condition.Add(condition);
      }

      return this;
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      // Without this, Condition() would return null after loading and a stored condition would be
      // ignored during evaluation.
      PropertyCollection condition = Properties.Properties(Names.Condition);
      if ( condition != null )
      {
        _condition = new ConditionCollection(condition);
      }
    }
  }
}
