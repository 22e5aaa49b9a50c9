/*
 * Wraps a form's property collection, exposing its name, title, entity definition and view
 * definition as strings and its open actions and operations as ordered lists. The two lists are
 * wrapper objects over child property collections. The constructor that takes properties builds
 * them when those children already exist, and createOpenActions, createOperations or
 * IBuild.Prepare add empty children on demand. Until then the accessors hand back an empty list
 * instead of null.
 */
using alnevan.galnelio.collection;

using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.hub.definition.form.action;

namespace alnevan.galnelio.hub.definition.form
{
  using property;

  public class Form : Propertied, IBuild
  {
    /// <summary>
    /// Both fields stay null until a matching child collection is found in the stored properties or
    /// created by the create methods; callers go through the accessors below, which turn null into
    /// an empty list.
    /// </summary>
    protected OperationCollection _operations;
    protected alnevan.galnelio.hub.definition.form.action.ActionCollection _openActions;

    public string Name()
    {
      return this.Properties.String("Name");;
    }
    public string Title()
    {
        return this.Properties.String("Title");
    }
    public string EntityDef()
    {
      return this.Properties.String("EntityDef");
    }
    public string ViewDef()
    {
        return this.Properties.String("ViewDef");
    }

    /// <summary>
    /// Reads the field into a local once, so the null test and the returned value refer to the same
    /// instance; an unset field yields the shared empty list.
    /// </summary>
    public IOrdered<Action> OpenActions()
    {
      var actions = this._openActions;
      return actions == null
        ? OrderedHelper<Action>.Empty
        : actions;
    }
    public IOrdered<Operation> Operations()
    {
      var operations = this._operations;
      return operations == null
        ? OrderedHelper<Operation>.Empty 
        : operations;
    }
    #region Construct
    public Form(string name)
        : base(name)
    {
    }

    /// <summary>
    /// Only wraps child collections that are already present, so a form loaded without an
    /// OpenActions or Operations entry keeps null fields and writes nothing new into its
    /// properties.
    /// </summary>
    public Form(PropertyCollection properties)
        : base(properties)
    {
            var openActionProperties = properties.Properties("OpenActions");
            if (openActionProperties != null)
                this._openActions = new alnevan.galnelio.hub.definition.form.action.ActionCollection(openActionProperties);

            var operationProperties = properties.Properties("Operations");
            if (operationProperties != null)
                this._operations = new OperationCollection(operationProperties);
  }

    /// <summary>
    /// The null guard makes this idempotent: Properties.New runs only on the first call, and a
    /// later call never replaces the wrapper that earlier additions went into.
    /// </summary>
    protected void createOpenActions()
    {
        if (this._openActions == null)
            this._openActions = new alnevan.galnelio.hub.definition.form.action.ActionCollection(this.Properties.New("OpenActions"));
    }

    protected void createOperations()
    {
        if (this._operations == null)
            this._operations = new OperationCollection(this.Properties.New("Operations"));
    }
    #endregion

    #region IBuild
    /// <summary>
    /// After Prepare both lists exist, each backed by a child collection in the properties, even if
    /// nothing was ever added.
    /// </summary>
    void IBuild.Prepare()
    {
        this.createOpenActions();
        this.createOperations();
    }
    #endregion

    protected static class Names
    {
      public const string Name = "Name";
      public const string Title = "Title";
      public const string Operations = "Operations";
      public const string OpenActions = "OpenActions";
      public const string EntityDef = "EntityDef";
      public const string ViewDef = "ViewDef";
    }
  }
}
