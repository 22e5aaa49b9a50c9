/*
 * Holds the configuration of a context menu: flags that switch its sections and two tree explorers
 * on or off, data-view strings for the partition explorer, a list context, and lists of menu item
 * sections and styles. Every member is a plain get/set pair with no checks, so callers read and
 * write state directly. A new instance starts with empty lists and a fresh list context, while the
 * explorers and strings stay null and every flag is false.
 */
namespace alnevan.galnelio.ui
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class ContextMenu
    {
        /// <summary>
        /// All section flags default to false, so each section is off until set.
        /// </summary>
        private bool _openItemSectionIsEnabled;
        private bool _resourceSectionIsEnabled;
        private bool _actionSectionIsEnabled;
        private bool _listSectionIsEnabled;
        private bool _partitionExplorerSectionIsEnabled;
        /// <summary>
        /// Both partition explorer data-view strings are null until set.
        /// </summary>
        private string _partitionExplorerDataView;
        private string _partitionExplorerDataViewSelector;
        private ListContext _listContext;
        private List<MenuItemSection> _menuItemSections;
        private List<Style> _styles;

        public bool OpenItemSectionIsEnabled
        {
            get { return _openItemSectionIsEnabled; }
            set { _openItemSectionIsEnabled = value; }
        }

        public bool ResourceSectionIsEnabled
        {
            get { return _resourceSectionIsEnabled; }
            set { _resourceSectionIsEnabled = value; }
        }

        public bool ActionSectionIsEnabled
        {
            get { return _actionSectionIsEnabled; }
            set { _actionSectionIsEnabled = value; }
        }

        public bool ListSectionIsEnabled
        {
            get { return _listSectionIsEnabled; }
            set { _listSectionIsEnabled = value; }
        }

        public bool PartitionExplorerSectionIsEnabled
        {
            get { return _partitionExplorerSectionIsEnabled; }
            set { _partitionExplorerSectionIsEnabled = value; }
        }

        public string PartitionExplorerDataView
        {
            get { return _partitionExplorerDataView; }
            set { _partitionExplorerDataView = value; }
        }

        public string PartitionExplorerDataViewSelector
        {
            get { return _partitionExplorerDataViewSelector; }
            set { _partitionExplorerDataViewSelector = value; }
        }

        public ListContext ListContext
        {
            get { return _listContext; }
            set { _listContext = value; }
        }

        public List<MenuItemSection> MenuItemSections
        {
            get { return _menuItemSections; }
            set { _menuItemSections = value; }
        }

        public List<Style> Styles
        {
            get { return _styles; }
            set { _styles = value; }
        }

        /// <summary>
        /// The constructor does not create this explorer, so it stays null until assigned, whatever
        /// FolderExplorerEnabled holds.
        /// </summary>
        private TreeViewExplorer _folderExplorer;

        public TreeViewExplorer FolderExplorer
        {
            get { return _folderExplorer; }
            set { _folderExplorer = value; }
        }


        private bool _folderExplorerEnabled;

        public bool FolderExplorerEnabled
        {
            get { return _folderExplorerEnabled; }
            set { _folderExplorerEnabled = value; }
        }

        /// <summary>
        /// Like the folder explorer, this stays null until assigned, and setting CSIExplorerEnabled
        /// does not create it.
        /// </summary>
        private TreeViewExplorer _cSIExplorer;

        public TreeViewExplorer CSIExplorer
        {
            get { return _cSIExplorer; }
            set { _cSIExplorer = value; }
        }

        private bool _cSIExplorerEnabled;

        public bool CSIExplorerEnabled
        {
            get { return _cSIExplorerEnabled; }
            set { _cSIExplorerEnabled = value; }
        }

        /// <summary>
        /// Creating the lists and list context here lets callers add items without a null check,
        /// though a setter can still replace them with null later.
        /// </summary>
        public ContextMenu()
        {
            MenuItemSections = new List<MenuItemSection>();
            Styles = new List<Style>();
            ListContext = new ListContext();
        }
    }
}
