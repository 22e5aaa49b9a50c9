/*
 * Stores the settings of a file control: twelve bool Show and Can flags, two flags held as
 * common.BooleanType, and a markup extract label. Each value is a plain field behind a property,
 * with no logic in between. A new instance starts with every bool false and the label null. The
 * copy constructor carries all fifteen values across by assignment.
 */
namespace alnevan.galnelio.ui
{
  public class FileControlSettings : ControlSettings
  {
    private bool _showHistory;

    /// <summary>
    /// Unlike the bool flags, this one is a common.BooleanType, so a new instance holds
    /// default(common.BooleanType) here, not a bool false.
    /// </summary>
    private common.BooleanType _canDeleteCurrent;

    private bool _canAddFiles;

    private bool _canSelectEntities;

    private bool _canSaveFiles;

    private bool _showFileNameInVersion;

    private bool _showContributor;

    private bool _showUploaded;

    private bool _showMarkup;

    private bool _canDelete;

    private bool _canMarkup;

    private bool _canOpenFiles;

    private bool _showAlnevanDocuments;

    /// <summary>
    /// Also a common.BooleanType, so its starting value follows that type's default in the same way
    /// as CanDeleteCurrent.
    /// </summary>
    private common.BooleanType _canMarkupExtract;

    private string _markupExtractLabel;

    public bool ShowHistory
    {
      get { return _showHistory; }
      set { _showHistory = value; }
    }

    public common.BooleanType CanDeleteCurrent
    {
      get { return _canDeleteCurrent; }
      set { _canDeleteCurrent = value; }
    }

    public bool CanAddFiles
    {
      get { return _canAddFiles; }
      set { _canAddFiles = value; }
    }

    public bool CanSelectEntities
    {
      get { return _canSelectEntities; }
      set { _canSelectEntities = value; }
    }

    public bool CanSaveFiles
    {
      get { return _canSaveFiles; }
      set { _canSaveFiles = value; }
    }

    public bool ShowFileNameInVersion
    {
      get { return _showFileNameInVersion; }
      set { _showFileNameInVersion = value; }
    }

    public bool ShowContributor
    {
      get { return _showContributor; }
      set { _showContributor = value; }
    }

    public bool ShowUploaded
    {
      get { return _showUploaded; }
      set { _showUploaded = value; }
    }

    public bool ShowMarkup
    {
      get { return _showMarkup; }
      set { _showMarkup = value; }
    }

    public bool CanDelete
    {
      get { return _canDelete; }
      set { _canDelete = value; }
    }

    public bool CanMarkup
    {
      get { return _canMarkup; }
      set { _canMarkup = value; }
    }

    public bool CanOpenFiles
    {
      get { return _canOpenFiles; }
      set { _canOpenFiles = value; }
    }

    public bool ShowAlnevanDocuments
    {
      get { return _showAlnevanDocuments; }
      set { _showAlnevanDocuments = value; }
    }

    public common.BooleanType CanMarkupExtract
    {
      get { return _canMarkupExtract; }
      set { _canMarkupExtract = value; }
    }

    public string MarkupExtractLabel
    {
      get { return _markupExtractLabel; }
      set { _markupExtractLabel = value; }
    }

    public FileControlSettings()
    {
    }

    /// <summary>
    /// No base constructor is named, so ControlSettings' parameterless constructor runs and only
    /// the fields declared in this class are taken from the source. The source must be non-null.
    /// </summary>
    public FileControlSettings(FileControlSettings fileControlSettings)
    {
      ShowHistory = fileControlSettings.ShowHistory;
      CanDeleteCurrent = fileControlSettings.CanDeleteCurrent;
      CanAddFiles = fileControlSettings.CanAddFiles;
      CanSelectEntities = fileControlSettings.CanSelectEntities;
      CanSaveFiles = fileControlSettings.CanSaveFiles;
      ShowFileNameInVersion = fileControlSettings.ShowFileNameInVersion;
      ShowContributor = fileControlSettings.ShowContributor;
      ShowUploaded = fileControlSettings.ShowUploaded;
      ShowMarkup = fileControlSettings.ShowMarkup;
      CanDelete = fileControlSettings.CanDelete;
      CanMarkup = fileControlSettings.CanMarkup;
      CanOpenFiles = fileControlSettings.CanOpenFiles;
      ShowAlnevanDocuments = fileControlSettings.ShowAlnevanDocuments;
      CanMarkupExtract = fileControlSettings.CanMarkupExtract;
      MarkupExtractLabel = fileControlSettings.MarkupExtractLabel;
    }
  }
}
