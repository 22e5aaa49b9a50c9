/*
 * Adds fluent setters to Form: each writes one string into the form's properties or appends an
 * action or operation, then returns the form so calls can be chained. The type parameter lets the
 * string setters return the concrete form type, as BidLeveling does by deriving from
 * Form<BidLeveling>.
 */
using alnevan.galnelio.hub.definition.form.action;
using System;

using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form
{
  public class Form<T> : Form
    where T : Form
  {
    public T Name(string name)
    {
      this.Properties.String("Name", name);
      return this as T;
    }

    public T Title(string title)
    {
        this.Properties.String("Title", title);
        return this as T;
    }

    public T EntityDef(string entityDef)
    {
      this.Properties.String("EntityDef", entityDef);
      return this as T;
    }
        
    public T ViewDef(string viewDef)
    {
        this.Properties.String("ViewDef", viewDef);
        return this as T;
    }

    /// <summary>
    /// Creates the OpenActions child on first use, then appends; it returns Form&lt;T&gt; rather
    /// than T, so a following call in a chain sees only the members of Form&lt;T&gt;.
    /// </summary>
    public Form<T> OpenAction(alnevan.galnelio.hub.definition.form.action.Action openAction)
    {
      this.createOpenActions();
      this._openActions.Add(openAction);
      return this;
    }
    public Form<T> Operation(Operation operation)
    {
      this.createOperations();
      this._operations.Add(operation);
      return this;
    }

    #region Construct
    public Form(string formName)
        : base(formName)
    {
    }

    public Form(PropertyCollection properties)
        : base(properties)
    {
    }
    #endregion
  }
}
