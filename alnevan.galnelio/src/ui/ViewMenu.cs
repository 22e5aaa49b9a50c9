namespace alnevan.galnelio.ui
{
    /// <summary>
    /// A menu of a view, known by name.
    /// </summary>
    public class ViewMenu
    {
        public ViewMenu()
        {
        }

        /// <summary>
        /// The menu is copied through its own copy constructor, so the copy shares nothing that
        /// can change under it.
        /// </summary>
        public ViewMenu(ViewMenu viewMenu)
        {
            Name = viewMenu.Name;
            if (viewMenu.Menu != null)
            {
                Menu = new Menu(viewMenu.Menu);
            }
        }

        public string Name { get; set; }

        public Menu Menu { get; set; }
    }
}
