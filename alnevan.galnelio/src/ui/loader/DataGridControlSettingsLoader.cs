/*
 * Reads and writes data grid control settings. Scalar options come first, then optional
 * multi-select settings, grid styles, parameters, the edit, add and view panels, and default
 * entity settings. Each nested part is delegated to its own loader: MultiSelectSettingsLoader,
 * GridStyleLoader, ParameterCollectionLoader, PanelLoader and DefaultEntitySettingsLoader. Every
 * optional child is read only when its element exists and written only when its value is non-null
 * or non-empty. The DataGridSettingsXml class holds the element names as constants.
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
    public class DataGridSettingsLoader : alnevan.galnelio.loader.LoaderBase<DataGridSettings>
    {

        public DataGridSettingsLoader()
            : base("DataGridSettings", "DataGridSettings")
        {
        }

        protected override void createFromXml(XElement appResourceXml, DataGridSettings appResource)
        {
            appResource.EditView = appResourceXml.GetString("EditView");
            // BooleanType.Default is passed as the fallback for Searchable, so a grid without that
            // value uses the Default state.
            appResource.Searchable = EnumHelper<BooleanType>.Parse(appResourceXml.GetString("Searchable"), BooleanType.Default);
            appResource.AllowMultiSelect = appResourceXml.GetBool("AllowMultiSelect");       
     
            // MultiSelectSettings is read only when AllowMultiSelect is true. A
            // MultiSelectSettings element next to AllowMultiSelect=false is ignored on load. The
            // same condition guards the write below.
            if (appResource.AllowMultiSelect)
            {
                XElement multiSelectSettingsXml = appResourceXml.Element("MultiSelectSettings");
                if (multiSelectSettingsXml != null)
                {
                    MultiSelectSettingsLoader multiselectLoader = new MultiSelectSettingsLoader();
                    appResource.MultiSelectSettings = multiselectLoader.CreateFromXml(multiSelectSettingsXml);
                }
            }

            XElement gridStylesXml = appResourceXml.Element("GridStyles");
            if (gridStylesXml != null)
            {
                // Each GridStyle child is appended to the GridStyles collection, which must
                // already exist on the object. A file with three GridStyle children adds three
                // entries, in document order.
                foreach (XElement gridStyleXml in gridStylesXml.Elements("GridStyle"))
                {
                    appResource.GridStyles.Add(GridStyleLoader.CreateGridStyleFromXml(gridStyleXml));
                }
            }

            ParameterCollectionLoader parametervalues = new ParameterCollectionLoader();
            // Unlike the other optional children, Parameters is handed to the helper together with
            // the parent element and a name instead of being looked up here first.
            appResource.Parameters = parametervalues.CreateFromParentXml(appResourceXml, "Parameters");            

            XElement editPanelXml = appResourceXml.Element("EditPanel");
            XElement addPanelXml = appResourceXml.Element("AddPanel");
            XElement viewPanelXml = appResourceXml.Element("ViewPanel");

            // A single PanelLoader is created, and only when at least one of the three panels is
            // present. It is then shared for all three.
            if (editPanelXml != null || addPanelXml != null || viewPanelXml != null)
            {
                alnevan.galnelio.ui.loader.PanelLoader panelLoader = new alnevan.galnelio.ui.loader.PanelLoader();
                if (editPanelXml != null)
                {
                    appResource.EditPanel = panelLoader.CreateFromXml(editPanelXml);
                }
                if (addPanelXml != null)
                {
                    appResource.AddPanel = panelLoader.CreateFromXml(addPanelXml);
                }
                if (viewPanelXml != null)
                {
                    appResource.ViewPanel = panelLoader.CreateFromXml(viewPanelXml);
                }
            }

            XElement defaultEntitySettingsXml = appResourceXml.Element("DefaultEntitySettings");

            if (defaultEntitySettingsXml != null)
            {
                DefaultEntitySettingsLoader loader = new DefaultEntitySettingsLoader();
                appResource.DefaultEntitySettings = loader.CreateFromXml(defaultEntitySettingsXml);
            }
        }

        protected override void createXml(DataGridSettings appResource, XElement appResourceXml)
        {   
            appResourceXml.SetValue("EditView", appResource.EditView);
            // Searchable is written as the enum member name so that EnumHelper.Parse can read it
            // back on load.
            appResourceXml.SetValue("Searchable", appResource.Searchable.ToString());
            appResourceXml.SetValue("AllowMultiSelect", appResource.AllowMultiSelect);

            if (appResource.AllowMultiSelect && appResource.MultiSelectSettings != null)
            {
                MultiSelectSettingsLoader multiselectLoader = new MultiSelectSettingsLoader();
                appResourceXml.Add(multiselectLoader.CreateXml(appResource.MultiSelectSettings));
            }

            // GridStyles must not be null here. When it is empty, no wrapper element is written.
            if (appResource.GridStyles.Count > 0)
            {
                XElement gridStylesXml = new XElement("GridStyles");

                foreach (GridStyle gridStyle in appResource.GridStyles)
                {
                    gridStylesXml.Add(GridStyleLoader.CreateGridStyleXml(gridStyle));
                }

                appResourceXml.Add(gridStylesXml);
            }

            ParameterCollectionLoader parameterLoader = new ParameterCollectionLoader();
            // The parent element and a name are passed in, mirroring CreateFromParentXml on the
            // read side.
            parameterLoader.CreateInParentXml(appResourceXml, "Parameters", appResource.Parameters);

            if (appResource.EditPanel != null || appResource.AddPanel != null || appResource.ViewPanel != null)
            {
                alnevan.galnelio.ui.loader.PanelLoader panelLoader = new alnevan.galnelio.ui.loader.PanelLoader();
                if (appResource.EditPanel != null)
                {
                    appResourceXml.Add(panelLoader.CreateXml(appResource.EditPanel, "EditPanel"));
                }

                if (appResource.AddPanel != null)
                {
                    appResourceXml.Add(panelLoader.CreateXml(appResource.AddPanel, "AddPanel"));
                }

                if (appResource.ViewPanel != null)
                {
                    appResourceXml.Add(panelLoader.CreateXml(appResource.ViewPanel, "ViewPanel"));
                }
            }

            if (appResource.DefaultEntitySettings != null)
            {
                DefaultEntitySettingsLoader loader = new DefaultEntitySettingsLoader();
                appResourceXml.Add(loader.CreateXml(appResource.DefaultEntitySettings, "DefaultEntitySettings"));
            }
        }
    }


    /// <summary>
    /// Element and value names used in data grid settings XML. The loader above writes its names as
    /// literal strings, so changing a constant here does not change what it reads or writes.
    /// </summary>
    public class DataGridSettingsXml
    {
        public const string DataGridSettings = "DataGridSettings";

        public const string EditView = "EditView";
        public const string Searchable = "Searchable";
        public const string Parameters = "Parameters";
        public const string GridStyles = "GridStyles";
        public const string GridStyle = "GridStyle";
        public const string FontStyle = "FontStyle";       
	    public const string FontSize = "FontSize";
        public const string EnabledWhen = "EnabledWhen";

        public const string AllowMultiSelect = "AllowMultiSelect";
        public const string MultiSelectSettings = "MultiSelectSettings";
        public const string EditPanel = "EditPanel";
        public const string AddPanel = "AddPanel";
        public const string ViewPanel = "ViewPanel";
        public const string DefaultEntitySettings = "DefaultEntitySettings";
    }
}
