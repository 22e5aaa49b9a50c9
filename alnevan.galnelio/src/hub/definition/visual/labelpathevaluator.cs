using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.formatter;
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.visual
{
  public static class LabelPathEvaluator
  {
    /// <summary>
    /// Returns the first path, in collection order, whose entry has a non-empty Path and either no
    /// condition or a condition that evaluates to true. Otherwise it returns the collection's
    /// non-empty Default, or null.
    /// </summary>
    public static String Evaluate(
      LabelPathCollection labelPaths,
      EntityData entityData,
      EntityData rightSideEntityData = null,
      Dictionary<String, Flag> flags = null)
    {
      if ( labelPaths != null )
      {
        foreach ( LabelPath labelPath in labelPaths )
        {
          // Entries with an empty path are skipped even when their condition would match.
          if ( !String.IsNullOrEmpty(labelPath.Path()) )
          {
            condition.Condition condition = labelPath.Condition();
            // An entry with no condition matches without calling ConditionEvaluator. The
            // right-side data and flags are passed through unchanged and may be null.
            if ( condition == null || ConditionEvaluator.Evaluate(condition, entityData, rightSideEntityData, flags, null) )
            {
              return labelPath.Path();
            }
          }
        }
        // Reached only when no entry matched. For example, the entries ("", no condition),
        // ("Name", condition false) and ("Code", no condition) give "Code"; if the last entry were
        // missing, the result would be Default, or null when Default is empty.
        if ( !String.IsNullOrEmpty(labelPaths.Default()) )
        {
          return labelPaths.Default();
        }
      }
      // A null collection also gives null.
      return null;
    }
  }
}
