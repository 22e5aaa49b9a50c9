/*
 * Adds fluent setters to Visual: each writes a value into the visual's properties, or a child
 * collection for border, location, conditions and permissions, and returns this as T so that
 * chains keep the concrete type. Where a child object is involved, the setter also stores that
 * object in a field of Visual, keeping the cached object and the properties in step. ApplyDataTag
 * uses the same setters to turn data-tag flags into required and visibility settings.
 */
using System;
 
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
  public abstract class Visual<T> : Visual
    where T : Visual
  {
    /// <summary>
    /// Strings such as Margin and Width are stored as given; nothing here parses or validates them.
    /// </summary>
    public T Name(string name)
    {
      this.Properties.String("Name", name);
      return this as T;
    }
        
    public T AutomationId(string automationId)
    {
        this.Properties.String("AutomationId", automationId);
        return this as T;
    }
        
    public T Margin(string margin)
    {
        this.Properties.String("Margin", margin);
        return this as T;
    }

    public T Width(string width)
    {
        this.Properties.String("Width", width);
        return this as T;
    }

    public T MinWidth(string minWidth)
    {
        this.Properties.String("MinWidth", minWidth);
        return this as T;
    }
    
    /// <summary>
    /// A null border writes null under Border and clears the cached field.
    /// </summary>
    public T Border(Border border)
    {
      this.Properties.Properties("Border", border != null ? border.Properties : null);
      this._border = border;
      return this as T;
    }

    public T Background(string background)
    {
        this.Properties.String("Background", background);
        return this as T;
    }

    /// <summary>
    /// Location follows the same pattern: null writes null under Location and clears the cached
    /// field.
    /// </summary>
    public T Location(Location location)
    {
      this.Properties.Properties("Location", location != null ? location.Properties : null);
      this._location = location;
      return this as T;
    }

    public T DisableAutoLayout(bool disableAutoLayout)
    {
      this.Properties.Bool("DisableAutoLayout", disableAutoLayout);
      return this as T;
    }

    public T IsReadOnly(bool isReadOnly)
    {
        this.Properties.Bool("IsReadOnly", isReadOnly);
        return this as T;
    }

    public T IsRequired(bool isRequired)
    {
        this.Properties.Bool("IsRequired", isRequired);
        return this as T;
    }

    public T DataTag(string dataTag)
    {
        this.Properties.String("DataTag", dataTag);
        return this as T;
    }

    /// <summary>
    /// Clears any existing condition first, so at most one remains. Null empties an existing
    /// VisibleWhen child and creates nothing when there was none.
    /// </summary>
    public T VisibleWhen(Condition visibleWhen)
    {
      this._visibleWhen?.Clear();
      if (visibleWhen != null)
      {
        if (this._visibleWhen == null)
          this._visibleWhen = new ConditionCollection(this.Properties.New("VisibleWhen"));
        this._visibleWhen.Add(visibleWhen);
      }
      return this as T;
    }

    /// <summary>
    /// Follows the same replace-by-clearing rule as VisibleWhen, applied to the EnabledWhen child.
    /// </summary>
    public T EnabledWhen(Condition enabledWhen)
    {
      this._enabledWhen?.Clear();
      if (enabledWhen != null)
      {
        if (this._enabledWhen == null)
          this._enabledWhen = new ConditionCollection(this.Properties.New("EnabledWhen"));
        this._enabledWhen.Add(enabledWhen);
      }
      return this as T;
    }

    public T EditActors(string editActors)
    {
      this.Properties.String("EditActors", editActors);
      return this as T;
    }

    /// <summary>
    /// Stores the permission's property collection under Permission and caches the object for later
    /// reads; EditPermission below does the same under its own key.
    /// </summary>
    public T Permission(Permission permission)
    {
      this.Properties.Properties("Permission", permission.Properties);
      this._permission = permission;
      return this as T;
    }

    public T EditPermission(Permission permission)
    {
      this.Properties.Properties("EditPermission", permission.Properties);
      this._editPermission = permission;
      return this as T;
    }

    public Visual(string visualName)
      : base(visualName)
    {
    }

    public Visual(PropertyCollection properties)
      : base(properties)
    {
    }

    /// <summary>
    /// Null leaves the visual unchanged. Otherwise IsRequired is set when the tag says True, and
    /// visibility is forced off when the tag says False; any other value leaves each setting as it
    /// was.
    /// </summary>
    public override void ApplyDataTag(DataTag dataTag)
    {
      if (dataTag == null)
        return;
      // Only ever turns required on, so a tag that is not True never clears an earlier
      // IsRequired(true).
      if (dataTag.IsRequired == alnevan.galnelio.common.BooleanType.True)
        this.IsRequired(true);
      // Example: IsRequired True with IsVisible False yields IsRequired(true) and a VisibleWhen
      // holding ConstantCondition(false), which replaces any earlier visibility condition.
      if (dataTag.IsVisible != alnevan.galnelio.common.BooleanType.False)
        return;
      this.VisibleWhen(new ConstantCondition(false));
    }
  }
}
