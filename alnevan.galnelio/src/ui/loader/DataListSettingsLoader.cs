/*
 * Reads and writes data list control settings. These cover an optional item template, editing
 * flags, field names, default entity settings, the add, edit and view panels, delete and new
 * permissions, and empty-list text. Nested parts are delegated to TemplateContainerLoader,
 * DefaultEntitySettingsLoader, PanelLoader and PermissionLoader, while scalar values use the
 * GetString, GetBool, GetEnum and SetValue helpers. Because children are found by name, the write
 * order does not have to match the read order.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
	/// <summary>
	/// Represents the XML serializer.  Use this class to load and save XML.
	/// </summary>
    public class DataListSettingsLoader : alnevan.galnelio.loader.LoaderBase<DataListSettings>
	{
        /// <summary>
        /// Static, so every DataListSettingsLoader instance, on any thread, uses this one
        /// TemplateContainerLoader.
        /// </summary>
        private static TemplateContainerLoader _templateLoader = new TemplateContainerLoader();

        public DataListSettingsLoader()
            : base("DataListSettings", "DataListSettings")
        {
        }
        protected override void createFromXml(XElement dataListSettingsXml, DataListSettings dataListSettings)
        {
            XElement templateXml = dataListSettingsXml.Element("Template");
            if (templateXml != null)
            {
                // Template stays as it was when there is no Template element.
                dataListSettings.Template = _templateLoader.CreateFromXml(templateXml);
            }

            dataListSettings.EditView = dataListSettingsXml.GetString("EditView");
            dataListSettings.AutoAddNew = dataListSettingsXml.GetBool("AutoAddNew");
            // CanAdd is three-state. A missing value becomes BooleanType.Default rather than
            // false.
            dataListSettings.CanAdd = dataListSettingsXml.GetEnum<BooleanType>("CanAdd", BooleanType.Default);
            dataListSettings.CanDelete = dataListSettingsXml.GetBool("CanDelete");
            // CanDeleteOnPanel defaults to true when absent. The matching SetValue call below
            // passes true as its default as well.
            dataListSettings.CanDeleteOnPanel = dataListSettingsXml.GetBool("CanDeleteOnPanel", true);
            dataListSettings.RecordNumberField = dataListSettingsXml.GetString("RecordNumberField");
            dataListSettings.SelectedItemIdField = dataListSettingsXml.GetString("SelectedItemIdField");

            XElement defaultEntitySettingsXml = dataListSettingsXml.Element("DefaultEntitySettings");

            if (defaultEntitySettingsXml != null)
            {
                DefaultEntitySettingsLoader loader = new DefaultEntitySettingsLoader();
                dataListSettings.DefaultEntitySettings = loader.CreateFromXml(defaultEntitySettingsXml);
            }
           

            // Each panel gets its own PanelLoader and is assigned only if its element exists.
            XElement addPanelXml = dataListSettingsXml.Element("AddPanel");
            if (addPanelXml != null)
            {
                alnevan.galnelio.ui.loader.PanelLoader panelLoader = new alnevan.galnelio.ui.loader.PanelLoader();
                dataListSettings.AddPanel = panelLoader.CreateFromXml(addPanelXml);
            }

            XElement editPanelXml = dataListSettingsXml.Element("EditPanel");
            if (editPanelXml != null)
            {
                alnevan.galnelio.ui.loader.PanelLoader panelLoader = new alnevan.galnelio.ui.loader.PanelLoader();
                dataListSettings.EditPanel = panelLoader.CreateFromXml(editPanelXml);
            }

            XElement viewPanelXml = dataListSettingsXml.Element("ViewPanel");
            if (viewPanelXml != null)
            {
                alnevan.galnelio.ui.loader.PanelLoader panelLoader = new alnevan.galnelio.ui.loader.PanelLoader();
                dataListSettings.ViewPanel = panelLoader.CreateFromXml(viewPanelXml);
            }

            PermissionLoader loader2 = new PermissionLoader();
            // One PermissionLoader reads both permissions, each from a named child of the settings
            // element.
            dataListSettings.DeletePermission = loader2.CreateFromParentXml(dataListSettingsXml, "DeletePermission");
            dataListSettings.NewPermission = loader2.CreateFromParentXml(dataListSettingsXml, "NewPermission");

	        // These two reads use the DataListSettingsXml constants, while the other values use
	        // literal names that have to be kept in step by hand.
	        dataListSettings.DisplayEmptyText = dataListSettingsXml.GetEnum<BooleanType>(DataListSettingsXml.DisplayEmptyText,
                BooleanType.Default);
	        dataListSettings.EmptyText = dataListSettingsXml.GetString(DataListSettingsXml.EmptyText);

        }
        protected override void createXml(DataListSettings dataListSettings, XElement dataListSettingsXml)
        {
            if (dataListSettings != null && dataListSettings.Template != null)
            {
                // The template is written under the element name "Template", which is what
                // createFromXml looks for.
                XElement templateXml = _templateLoader.CreateXml(dataListSettings.Template, "Template");
                dataListSettingsXml.Add(templateXml);
            }

            dataListSettingsXml.SetValue("EditView", dataListSettings.EditView);
            dataListSettingsXml.SetValue("AutoAddNew", dataListSettings.AutoAddNew);            
            dataListSettingsXml.SetValue("RecordNumberField", dataListSettings.RecordNumberField);
            dataListSettingsXml.SetValue("SelectedItemIdField", dataListSettings.SelectedItemIdField);
            dataListSettingsXml.SetValue("CanAdd", dataListSettings.CanAdd);
            dataListSettingsXml.SetValue("CanDelete", dataListSettings.CanDelete);
            // The third argument mirrors the default of true used by GetBool("CanDeleteOnPanel",
            // true) when reading.
            dataListSettingsXml.SetValue("CanDeleteOnPanel", dataListSettings.CanDeleteOnPanel, true);

            // BooleanType.Default is passed here as the default, matching the fallback in the
            // GetEnum read above.
            dataListSettingsXml.SetValue("DisplayEmptyText", dataListSettings.DisplayEmptyText, BooleanType.Default);
            dataListSettingsXml.SetValue("EmptyText", dataListSettings.EmptyText);

            if (dataListSettings.DefaultEntitySettings != null)
            {
                DefaultEntitySettingsLoader loader = new DefaultEntitySettingsLoader();
                dataListSettingsXml.Add(loader.CreateXml(dataListSettings.DefaultEntitySettings, "DefaultEntitySettings"));
            }

          
            // Panels are written edit, add, view, but read add, edit, view. Lookup by name makes
            // the difference harmless.
            if (dataListSettings.EditPanel != null)
            {
                alnevan.galnelio.ui.loader.PanelLoader panelLoader = new alnevan.galnelio.ui.loader.PanelLoader();
                dataListSettingsXml.Add(panelLoader.CreateXml(dataListSettings.EditPanel, "EditPanel"));
            }

            if (dataListSettings.AddPanel != null)
            {
                alnevan.galnelio.ui.loader.PanelLoader panelLoader = new alnevan.galnelio.ui.loader.PanelLoader();
                dataListSettingsXml.Add(panelLoader.CreateXml(dataListSettings.AddPanel, "AddPanel"));
            }

            if (dataListSettings.ViewPanel != null)
            {
                alnevan.galnelio.ui.loader.PanelLoader panelLoader = new alnevan.galnelio.ui.loader.PanelLoader();
                dataListSettingsXml.Add(panelLoader.CreateXml(dataListSettings.ViewPanel, "ViewPanel"));
            }

            // A PermissionLoader is created only when at least one permission is set, and a null
            // permission writes no element.
            if (dataListSettings.DeletePermission != null || dataListSettings.NewPermission != null )
            {
                PermissionLoader loader = new PermissionLoader();
                if (dataListSettings.DeletePermission != null)
                {
                    dataListSettingsXml.Add(loader.CreateXml(dataListSettings.DeletePermission, "DeletePermission"));
                }
                if (dataListSettings.NewPermission != null)
                {
                    dataListSettingsXml.Add(loader.CreateXml(dataListSettings.NewPermission, "NewPermission"));
                }
            }
        }
    }

    /// <summary>
    /// Element names for data list settings. Only DisplayEmptyText and EmptyText are referenced by
    /// the loader above.
    /// </summary>
    public class DataListSettingsXml
    {
		public const string DataListSettings = "DataListSettings";
        public const string DisplayEmptyText = "DisplayEmptyText";
        public const string EmptyText = "EmptyText";
    }
}
