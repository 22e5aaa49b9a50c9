/*
 * Reads and writes the FileSettings element of a file control. Each flag and the markup extract
 * label map one-to-one between FileControlSettings properties and the names in
 * FileControlSettingsXml. Most flags are plain booleans; CanDeleteCurrent and CanMarkupExtract are
 * three-state BooleanType values. Four flags fall back to true when read, and the writer passes
 * the same true as its third argument for each of them. CanMarkupExtract likewise uses Default on
 * both sides, so defaults changed on one side must be changed on the other.
 */
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.common;
using System.Xml.Linq;
using alnevan.galnelio.ui.loader;


namespace alnevan.galnelio.ui.loader
{
  public class FileControlSettingsLoader : LoaderBase<FileControlSettings>
  {
    public FileControlSettingsLoader() : 
      base(FileControlSettingsXml.FileSettings, FileControlSettingsXml.FileSettings) 
    {     
    }

    protected override void createFromXml(XElement fileControlSettingsXml, FileControlSettings fileControlSettings)
    {
      // Flags read without a default argument rely on GetBool's own fallback. ShowContributor,
      // ShowUploaded, CanSelectEntities and CanMarkup instead fall back to true, so they are on
      // unless the XML says otherwise.
      fileControlSettings.ShowHistory = fileControlSettingsXml.GetBool(FileControlSettingsXml.ShowHistory);
      fileControlSettings.ShowContributor = fileControlSettingsXml.GetBool(FileControlSettingsXml.ShowContributor, true);
      fileControlSettings.ShowUploaded = fileControlSettingsXml.GetBool(FileControlSettingsXml.ShowUploaded, true);
      // CanDeleteCurrent and CanMarkupExtract keep three states, so Default can be told apart from
      // an explicit setting.
      fileControlSettings.CanDeleteCurrent = fileControlSettingsXml.GetEnum<BooleanType>(FileControlSettingsXml.CanDeleteCurrent, BooleanType.Default);
      fileControlSettings.CanAddFiles = fileControlSettingsXml.GetBool(FileControlSettingsXml.CanAddFiles);
      fileControlSettings.CanSelectEntities = fileControlSettingsXml.GetBool(FileControlSettingsXml.CanSelectEntities, true);
      fileControlSettings.ShowFileNameInVersion = fileControlSettingsXml.GetBool(FileControlSettingsXml.ShowFileNameInVersion);
      fileControlSettings.CanSaveFiles = fileControlSettingsXml.GetBool(FileControlSettingsXml.CanSaveFiles);
      fileControlSettings.ShowMarkup = fileControlSettingsXml.GetBool(FileControlSettingsXml.ShowMarkup);
      fileControlSettings.CanDelete = fileControlSettingsXml.GetBool(FileControlSettingsXml.CanDelete);
      fileControlSettings.CanMarkup = fileControlSettingsXml.GetBool(FileControlSettingsXml.CanMarkup, true);
      fileControlSettings.CanOpenFiles  = fileControlSettingsXml.GetBool(FileControlSettingsXml.CanOpenFiles);
      fileControlSettings.ShowAlnevanDocuments = fileControlSettingsXml.GetBool(FileControlSettingsXml.ShowAlnevanDocuments);
      fileControlSettings.CanMarkupExtract = fileControlSettingsXml.GetEnum<BooleanType>(FileControlSettingsXml.CanMarkupExtract, BooleanType.Default);
      // The label is plain text with no default applied.
      fileControlSettings.MarkupExtractLabel = fileControlSettingsXml.GetString(FileControlSettingsXml.MarkupExtractLabel);
    }

    /// <summary>
    /// Writes every property back under the same names createFromXml reads, in the same order.
    /// </summary>
    protected override void createXml(FileControlSettings fileControlSettings, XElement fileControlSettingsXml)
    {
      fileControlSettingsXml.SetValue(FileControlSettingsXml.ShowHistory, fileControlSettings.ShowHistory);
      // The true passed here mirrors the true fallback used for this name in createFromXml;
      // CanSelectEntities and CanMarkup follow the same pairing.
      fileControlSettingsXml.SetValue(FileControlSettingsXml.ShowContributor, fileControlSettings.ShowContributor, true);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.ShowUploaded, fileControlSettings.ShowUploaded, true);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.CanDeleteCurrent, fileControlSettings.CanDeleteCurrent);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.CanAddFiles, fileControlSettings.CanAddFiles);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.CanSelectEntities, fileControlSettings.CanSelectEntities, true);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.ShowFileNameInVersion, fileControlSettings.ShowFileNameInVersion);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.CanSaveFiles, fileControlSettings.CanSaveFiles);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.ShowMarkup, fileControlSettings.ShowMarkup);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.CanDelete, fileControlSettings.CanDelete);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.CanMarkup, fileControlSettings.CanMarkup, true);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.CanOpenFiles, fileControlSettings.CanOpenFiles);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.ShowAlnevanDocuments, fileControlSettings.ShowAlnevanDocuments);
      // BooleanType.Default here matches the Default fallback the reader uses for
      // CanMarkupExtract.
      fileControlSettingsXml.SetValue(FileControlSettingsXml.CanMarkupExtract, fileControlSettings.CanMarkupExtract, BooleanType.Default);
      fileControlSettingsXml.SetValue(FileControlSettingsXml.MarkupExtractLabel, fileControlSettings.MarkupExtractLabel);
    }
  }
}
