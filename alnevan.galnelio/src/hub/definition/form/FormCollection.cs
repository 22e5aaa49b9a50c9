/*
 * Holds forms read from a property collection, turning each child entry into a form object through
 * createForm, which chooses the class by the entry's property name.
 */
namespace alnevan.galnelio.hub.definition.form
{
  using property;

  public class FormCollection : PropertiedCollection<Form>
  {
    #region Construct
    public FormCollection(string collectionName) : base(collectionName, createForm) {}
    public FormCollection(PropertyCollection properties) : base(properties, createForm) {}
    #endregion Construct

    #region Factory methods
    static Form createForm(PropertyCollection properties)
    {
      // Only two names are recognised: "BidLeveling" yields a BidLeveling and "Form" a plain
      // Form<Form>; any other name, such as "Dialog", throws PlatformException with the message
      // Unknown Form 'Dialog'.
      switch (properties.PropertyName)
      {
        case "BidLeveling":
          return new BidLeveling(properties);
        case "Form":
          return new Form<Form>(properties);
        default:
          throw new PlatformException(string.Format("Unknown Form '{0}'", properties.PropertyName));
      }
    }
    #endregion
  }
}
