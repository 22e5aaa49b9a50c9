namespace alnevan.galnelio.hub.definition.form.action
{
    /// <summary>
    /// What an item action does with its item; Add when nothing is stored.
    /// </summary>
    public enum ItemActionMode
    {
        Add
    }
}
