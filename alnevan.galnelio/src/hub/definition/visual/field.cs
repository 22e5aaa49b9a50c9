/*
 * Generic base for field visuals that adds a label, a binding path, a path scope and a data type
 * to what Visual provides, each stored in the property collection. The setters return this cast to
 * T, so subclasses get fluent chains typed as themselves. Datatize copies the data type from an
 * entity attribute definition. ApplyDataTag takes the label from a data tag, or falls back to a
 * placeholder built from the tag name. culturize runs the base step first and then passes the
 * label through the tokenizer.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public abstract class Field< T > : Visual< T >, IPathed, ILabeled where T : Visual
  {
    private static class Names
    {
      public const String Label = "Label";
      public const String Path = "Path";
      public const String PathScope = "PathScope";
      public const String DataType = "DataType";
    }

    public String Label()
    {
      return Properties.String(Names.Label);
    }

    public T Label(String label)
    {
      Properties.String(Names.Label, label);
      // The as cast gives null if this instance is not a T, so each subclass must name itself as
      // T.
      return this as T;
    }

    public virtual String Path()
    {
      return Properties.String(Names.Path);
    }

    public T Path(String path)
    {
      Properties.String(Names.Path, path);
      return this as T;
    }

    public PathScope PathScope()
    {
      // An unset scope reads as PathScope.Default.
      return Properties.EnumOrDefault<PathScope>(Names.PathScope, visual.PathScope.Default);
    }

    public T PathScope(PathScope pathScope)
    {
      Properties.Enum<PathScope>(Names.PathScope, pathScope);
      return this as T;
    }

    public EntityAttributeDataType DataType()
    {
      return Properties.EnumOrDefault<EntityAttributeDataType>(Names.DataType, EntityAttributeDataType.Default);
    }

    public T DataType(EntityAttributeDataType dataType)
    {
      Properties.Enum<EntityAttributeDataType>(Names.DataType, dataType);
      return this as T;
    }

    public Field(String name) : base(name) { }
    public Field(PropertyCollection properties) : base(properties) { }

    public virtual void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute)
    {
      // Copies only the attribute's data type. A null entityDefAttribute throws here.
      DataType(entityDefAttribute.DataType);
    }

    public override void ApplyDataTag(DataTag dataTag)
    {
      base.ApplyDataTag(dataTag);
      if ( dataTag != null )
      {
        // A supplied tag overwrites any existing label, even with a null or empty one.
        Label(dataTag.Label);
      }
      else if (String.IsNullOrEmpty(Label()) && !String.IsNullOrEmpty(DataTag()))
      {
        // With no tag, a field that has no label but does have a DataTag name gets that name in
        // braces. For example, "Amount" becomes "{Amount}", because the doubled braces in the
        // format string produce literal braces.
        Label(String.Format("{{{0}}}", DataTag()));
      }
    }

    protected override void culturize(Func<String, String> tokenizer)
    {
      base.culturize(tokenizer);
      // The tokenizer receives the current label, which may be null, and its result replaces the
      // label.
      Label(tokenizer(Label()));
    }
  }
}
