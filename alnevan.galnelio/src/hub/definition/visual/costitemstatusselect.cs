/*
 * A field visual whose only added setting is an ItemsSource, held both as a typed object and as a
 * child property collection. The setter writes both at once. onPropertiesSet rebuilds the typed
 * object from a loaded child collection, so the getter works after loading.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class CostItemStatusSelect : Field< CostItemStatusSelect >
  {
    public static class Names
    {
      public const String CostItemStatusSelect = "CostItemStatusSelect";
      public const String ItemsSource = "ItemsSource";
    }

    /// <summary>
    /// Typed view of the ItemsSource child properties. It stays null until a value is set or
    /// loaded.
    /// </summary>
    private ItemsSource _itemsSource;

    public override String Type => Names.CostItemStatusSelect;

    public ItemsSource ItemsSource()
    {
      return _itemsSource;
    }

    public CostItemStatusSelect ItemsSource(ItemsSource itemsSource)
    {
      _itemsSource = itemsSource;
      // A null argument passes a null collection to the property store, matching the cleared
      // field.
      Properties.Properties(Names.ItemsSource, itemsSource?.Properties);
      return this;
    }

    public CostItemStatusSelect() : base(Names.CostItemStatusSelect) { }
    public CostItemStatusSelect(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      PropertyCollection itemsSource = Properties.Properties(Names.ItemsSource);
      if ( itemsSource != null )
      {
        _itemsSource = new ItemsSource(itemsSource);
      }
    }
  }
}
