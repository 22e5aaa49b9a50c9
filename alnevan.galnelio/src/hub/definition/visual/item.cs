/*
 * A visual for a single item that stores a label and a path as strings in its property collection.
 * Its setters return the same instance so calls can be chained.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  /// <summary>
  /// Implements IPathed and ILabeled directly instead of deriving from Field&lt;T&gt;, so it has no
  /// path scope, no data type and no data-tag label handling.
  /// </summary>
  public class Item : Visual< Item >, IPathed, ILabeled
  {
    private static class Names
    {
      public const String Item = "Item";
      public const String Label = "Label";
      public const String Path = "Path";
    }

    public override String Type => Names.Item;

    public String Label()
    {
      return Properties.String(Names.Label);
    }

    public Item Label(String label)
    {
      Properties.String(Names.Label, label);
      return this;
    }

    /// <summary>
    /// Unlike Field&lt;T&gt;.Path, this method is not virtual, so subclasses cannot change how the
    /// path is read.
    /// </summary>
    public String Path()
    {
      return Properties.String(Names.Path);
    }

    public Item Path(String path)
    {
      Properties.String(Names.Path, path);
      return this;
    }

    public Item() : base(Names.Item) { }
    public Item(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
      // Adds nothing to the base handling, because Item has no child collections to rebuild.
      base.onPropertiesSet();
    }

    /// <summary>
    /// Item does not have any behavior for Visual Datatizing.
    /// </summary>
    public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute)
    {
    }
  }
}
