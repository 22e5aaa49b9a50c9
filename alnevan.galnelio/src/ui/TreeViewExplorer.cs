namespace alnevan.galnelio.ui
{
    /// <summary>
    /// A tree explorer shown beside a context menu.
    /// </summary>
    public class TreeViewExplorer
    {
    }
}
