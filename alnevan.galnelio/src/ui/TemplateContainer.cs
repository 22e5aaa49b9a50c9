namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Holds the one control used as the item template of a data list.
    /// </summary>
    public class TemplateContainer
    {
        public TemplateContainer()
        {
        }

        public TemplateContainer(TemplateContainer templateContainer)
        {
            if (templateContainer.Control != null)
            {
                Control = new Control(templateContainer.Control);
            }
        }

        public Control Control { get; set; }
    }
}
