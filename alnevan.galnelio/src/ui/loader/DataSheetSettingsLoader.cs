/*
 * Maps a data sheet's settings to and from a DataSheetSettings element. createFromXml reads the
 * scalar flags and field names, then hands each nested element to its own loader. createXml writes
 * the same values back. Both methods receive the element and the object from LoaderBase, so they
 * fill the root rather than create it. Each nested part (default entity settings, parameters,
 * panels, row templates, permissions, column groups, columns) gets a fresh loader instance. Most
 * optional parts are read or written only when present.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.common;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.loader;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
  public class DataSheetSettingsLoader : LoaderBase<DataSheetSettings>
  {
    #region Constructor

    public DataSheetSettingsLoader()
      : base(DataSheetSettingsXml.DataSheetSettings, DataSheetSettingsXml.DataSheetSettings)
    { }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Reads into appResource. Row templates are appended to the object's existing RowTemplates
    /// collection, so that collection must already be non-null. Column groups and columns instead
    /// replace the object's lists outright.
    /// </summary>
    protected override void createFromXml(XElement appResourceXml, DataSheetSettings appResource)
    {      
      // EditView is read with a literal name but written with DataSheetSettingsXml.EditView. Both
      // are the text "EditView", so changing only one side would stop the value from
      // round-tripping.
      appResource.EditView = appResourceXml.GetString("EditView");
      // The second argument is the default value. AutoAddNew, CanDelete, HasCommands and
      // CanDeleteOnPanel default to false. CanAdd is a three-state BooleanType that defaults to
      // True, so a sheet allows adding unless the XML says otherwise.
      appResource.AutoAddNew = appResourceXml.GetBool(DataSheetSettingsXml.AutoAddNew, false);
      appResource.CanAdd = appResourceXml.GetEnum<BooleanType>(DataSheetSettingsXml.CanAdd, BooleanType.True);
      appResource.CanDelete = appResourceXml.GetBool(DataSheetSettingsXml.CanDelete, false);
      appResource.HasCommands = appResourceXml.GetBool(DataSheetSettingsXml.HasCommands, false);
      appResource.CanDeleteOnPanel = appResourceXml.GetBool(DataSheetSettingsXml.CanDeleteOnPanel, false);
      appResource.RecordNumberField = appResourceXml.GetString(DataSheetSettingsXml.RecordNumberField);
      appResource.SelectedItemIdField = appResourceXml.GetString(DataSheetSettingsXml.SelectedItemIdField);

      // Default entity settings. 
      var defaultEntityXml = appResourceXml.Element(DataSheetSettingsXml.DefaultEntitySettings);
      // When the DefaultEntitySettings element is missing, the property keeps whatever the object
      // already held.
      if (defaultEntityXml != null)
      {
        var defaultEntitySettingsLoader = new DefaultEntitySettingsLoader();
        appResource.DefaultEntitySettings = defaultEntitySettingsLoader.CreateFromXml(defaultEntityXml);
      }

      // Parameters.
      var paramCollLoader = new ParameterCollectionLoader();
      // CreateFromParentXml takes the parent element and the child name and does the lookup
      // itself, so no presence check is made here.
      appResource.Parameters = paramCollLoader.CreateFromParentXml(appResourceXml, DataSheetSettingsXml.Parameters);

      // Add Panel.
      var addPanelXml = appResourceXml.Element(DataSheetSettingsXml.AddPanel);
      // The Add, Edit and View panels all go through PanelLoader with the same element shape; only
      // the element name tells them apart.
      if (addPanelXml != null)
      {
        var addPanelLoader = new PanelLoader();
        appResource.AddPanel = addPanelLoader.CreateFromXml(addPanelXml);
      }

      // Edit Panel.
      var editPanelXml = appResourceXml.Element(DataSheetSettingsXml.EditPanel);
      if (editPanelXml != null)
      {
        var editPanelLoader = new PanelLoader();
        appResource.EditPanel = editPanelLoader.CreateFromXml(editPanelXml);
      }

      // View Panel.
      var viewPanelXml = appResourceXml.Element(DataSheetSettingsXml.ViewPanel);
      if (viewPanelXml != null)
      {
        var viewPanelLoader = new PanelLoader();
        appResource.ViewPanel = viewPanelLoader.CreateFromXml(viewPanelXml);
      }

      // Row templates
      var rowTemplateparentXml = appResourceXml.Element("RowTemplates");
      if (rowTemplateparentXml != null)
      {
        var rowTemplateLoader = new RowTemplateLoader();
        // Each template is appended rather than assigned, so templates already on the object are
        // kept and loading twice into one object adds them again.
        foreach (var rowTemplate in rowTemplateLoader.CreateListFromXml(rowTemplateparentXml))
          appResource.RowTemplates.Add(rowTemplate);
      }

      // Delete Permission.
      var permLoader = new PermissionLoader();
      // One PermissionLoader reads both DeletePermission and NewPermission, each looked up by its
      // own child name under the root.
      appResource.DeletePermission = permLoader.CreateFromParentXml(appResourceXml, DataSheetSettingsXml.DeletePermission);

      // New Permission.
      appResource.NewPermission = permLoader.CreateFromParentXml(appResourceXml, DataSheetSettingsXml.NewPermission);

      // Column Groups.
      var columnGroupsXml = appResourceXml.Element("ColumnGroups");
      if (columnGroupsXml != null)
      {
        var gridGroupLoader = new GridColumnGroupLoader();
        // Unlike row templates, column groups and columns are assigned as new lists, discarding
        // anything the object held.
        appResource.ColumnGroups = gridGroupLoader.CreateListFromXml(columnGroupsXml).ToList();
      }

      // Columns.
      var columnsXml = appResourceXml.Element(DataSheetSettingsXml.Columns);
      if (columnsXml != null)
      {
        var gridColumnLoader = new GridColumnLoader();
        appResource.Columns = gridColumnLoader.CreateListFromXml(columnsXml).ToList();
      }
    }

    /// <summary>
    /// Writes in a different order than the reader (Edit panel before Add panel, permissions before
    /// row templates). The reader finds each child by name with Element, so the order does not
    /// change what a later load produces.
    /// </summary>
    protected override void createXml(DataSheetSettings appResource, XElement appResourceXml)
    {
      appResourceXml.SetValue(DataSheetSettingsXml.EditView, appResource.EditView);
      appResourceXml.SetValue(DataSheetSettingsXml.AutoAddNew, appResource.AutoAddNew);
      appResourceXml.SetValue(DataSheetSettingsXml.RecordNumberField, appResource.RecordNumberField);
      appResourceXml.SetValue(DataSheetSettingsXml.SelectedItemIdField, appResource.SelectedItemIdField);
      // CanAdd is written as its BooleanType value, the same enum the reader parses with GetEnum.
      appResourceXml.SetValue(DataSheetSettingsXml.CanAdd, appResource.CanAdd);
      appResourceXml.SetValue(DataSheetSettingsXml.HasCommands, appResource.HasCommands);
      appResourceXml.SetValue(DataSheetSettingsXml.CanDelete, appResource.CanDelete);
      appResourceXml.SetValue(DataSheetSettingsXml.CanDeleteOnPanel, appResource.CanDeleteOnPanel);

      // Default entity settings.
      if (appResource.DefaultEntitySettings != null)
      {
        var defaultEntitySettingsLoader = new DefaultEntitySettingsLoader();
        appResourceXml.Add(defaultEntitySettingsLoader.CreateXml(appResource.DefaultEntitySettings, DataSheetSettingsXml.DefaultEntitySettings));
      }

      // Parameters.
      var paramCollLoader = new ParameterCollectionLoader();
      paramCollLoader.CreateInParentXml(appResourceXml, DataSheetSettingsXml.Parameters, appResource.Parameters);

      // Edit Panel.
      if (appResource.EditPanel != null)
      {
        var editPanelLoader = new PanelLoader();
        appResourceXml.Add(editPanelLoader.CreateXml(appResource.EditPanel, DataSheetSettingsXml.EditPanel));
      }

      // Add Panel.
      if (appResource.AddPanel != null)
      {
        var addPanelLoader = new PanelLoader();
        appResourceXml.Add(addPanelLoader.CreateXml(appResource.AddPanel, DataSheetSettingsXml.AddPanel));
      }

      // ViewPanel.
      if (appResource.ViewPanel != null)
      {
        var viewPanelLoader = new PanelLoader();
        appResourceXml.Add(viewPanelLoader.CreateXml(appResource.ViewPanel, DataSheetSettingsXml.ViewPanel));
      }

      // Permissions.
      if (appResource.DeletePermission != null || appResource.NewPermission != null)
      {        
        //Loaders.
        var permLoader = new PermissionLoader();
        // Each permission is written only when set, and the shared loader is created only if at
        // least one of them exists.
        if (appResource.DeletePermission != null)        
          appResourceXml.Add(permLoader.CreateXml(appResource.DeletePermission, DataSheetSettingsXml.DeletePermission));

        if (appResource.NewPermission != null)
          appResourceXml.Add(permLoader.CreateXml(appResource.NewPermission, DataSheetSettingsXml.NewPermission));
      }

      // Row templates.
      if (appResource.RowTemplates != null)
      {
        var rowTemplateLoader = new RowTemplateLoader();
        // Only a null collection is skipped here; an empty one is still passed to CreateListXml.
        appResourceXml.Add(rowTemplateLoader.CreateListXml(appResource.RowTemplates));
      }

      // Column groups.
      var gridGroupLoader = new GridColumnGroupLoader();
      // Column groups and columns are written with no null check, unlike the optional parts above;
      // whatever CreateListXml returns is added to the root.
      appResourceXml.Add(gridGroupLoader.CreateListXml(appResource.ColumnGroups));

      // Columns.
      var gridColumnLoader = new GridColumnLoader();
      appResourceXml.Add(gridColumnLoader.CreateListXml(appResource.Columns));
    }

    #endregion
  }
}
