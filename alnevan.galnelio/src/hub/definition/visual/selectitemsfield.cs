/*
 * Select variant of an items field that adds an ItemsSource, kept both as a typed object and as a
 * child property collection named "ItemsSource". The setter writes both together. onPropertiesSet
 * rebuilds the typed object from a loaded child collection, so ItemsSource() works after loading.
 */
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
  public class SelectItemsField : ItemsField< SelectItemsField >
  {
    /// <summary>
    /// Public, so the key names can be read outside this class.
    /// </summary>
    public static class Names
    {
      public const String Select = "Select";
      public const String ItemsSource = "ItemsSource";
    }

    private ItemsSource _itemsSource;

    public ItemsSource ItemsSource()
    {
      return _itemsSource;
    }

    public SelectItemsField ItemsSource(ItemsSource itemsSource)
    {
      _itemsSource = itemsSource;
      // A null argument passes a null collection to the property store, matching the cleared
      // field.
      Properties.Properties(Names.ItemsSource, itemsSource?.Properties);
      return this;
    }

    public SelectItemsField() : base(Names.Select) { }
    public SelectItemsField(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      // Without this, ItemsSource() would return null after loading even when a source is stored.
      PropertyCollection itemsSource = Properties.Properties(Names.ItemsSource);
      if ( itemsSource != null )
      {
        _itemsSource = new ItemsSource(itemsSource);
      }
    }
  }
}
