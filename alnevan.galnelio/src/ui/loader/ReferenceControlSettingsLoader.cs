/*
 * Maps the reference control's settings to and from XML as a flat set of named values on one
 * element, with names taken from ReferenceControlSettingsXml. The settings cover permission flags,
 * thumbnail behaviour, send options, the reference type data source and default key, the app and
 * entity definition names, child reference sources, and markup extraction. Each property is read
 * in createFromXml and written in createXml with a default, and for most of them the same default
 * appears on both sides. Any default should therefore be kept identical across the two methods.
 */
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class ReferenceControlSettingsLoader : LoaderBase<ReferenceControlSettings>
    {

        /// <summary>
        /// Uses ReferenceSettings for both base names.
        /// </summary>
        public ReferenceControlSettingsLoader()
            : base(ReferenceControlSettingsXml.ReferenceSettings, ReferenceControlSettingsXml.ReferenceSettings)
        {
        }

        protected override void createFromXml(XElement referenceControlSettingsXml, ReferenceControlSettings referenceControlSettings)
        {
            // Flags read without an explicit default rely on GetBool's own default, while the
            // write side passes false for each of them. Check those two against each other when
            // adding a flag.
            referenceControlSettings.CanManageCompositeDocuments = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanManageCompositeDocuments);
            // ShowThumbnails and CanAddFormLetters default to false, and CanToggleThumbnails to
            // true. An element with none of these values therefore yields ShowThumbnails false,
            // CanAddFormLetters false and CanToggleThumbnails true.
            referenceControlSettings.ShowThumbnails = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.ShowThumbnails, false);
            referenceControlSettings.CanAddFormLetters = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanAddFormLetters, false);
            referenceControlSettings.CanToggleThumbnails = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanToggleThumbnails, true);
            // The CanAdd to CanUpdate permission flags below are plain bools with no explicit read
            // default.
            referenceControlSettings.CanAdd = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanAdd);
            referenceControlSettings.CanEdit = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanEdit);
            referenceControlSettings.CanDownload = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanDownload);
            referenceControlSettings.CanMarkup = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanMarkup);
            referenceControlSettings.CanOpen = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanOpen);
            referenceControlSettings.CanRemove = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanRemove);
            referenceControlSettings.CanUpdate = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.CanUpdate);
            // When absent, the reference type data source and the default type key fall back to
            // the two literals given here. The same literals are repeated as write defaults in
            // createXml.
            referenceControlSettings.ReferenceTypeDataSource = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.ReferenceTypeDataSource, "alnevan_Reference.ReferenceTypeLookup");
            referenceControlSettings.DefaultReferenceTypeKey = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.DefaultReferenceTypeKey, "SupportingDocument");
            // The two send options are plain bools, written back with false as default.
            referenceControlSettings.AlwaysIncludeOnSend = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.AlwaysIncludeOnSend);
            referenceControlSettings.AlwaysIncludeMarkupOnSend = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.AlwaysIncludeMarkupOnSend);
            // These text values have no default, so a missing value comes back as whatever
            // GetString returns without one.
            referenceControlSettings.AppName = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.AppName);
            referenceControlSettings.EntityDefName = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.EntityDefName);
            // IncludeChildReferences is a bool, while the three child data source names that
            // follow are free text read without defaults.
            referenceControlSettings.IncludeChildReferences = referenceControlSettingsXml.GetBool(ReferenceControlSettingsXml.IncludeChildReferences);
            referenceControlSettings.ChildReferencesDataSource = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.ChildReferencesDataSource);
            referenceControlSettings.ChildrenDataSourceField = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.ChildrenDataSourceField);
            referenceControlSettings.ChildrenReferencesDataSourceField = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.ChildrenReferencesDataSourceField);
            // CanMarkupExtract is a BooleanType enum rather than a bool, with Default as the
            // missing value, so an unset setting stays distinct from an explicit True.
            referenceControlSettings.CanMarkupExtract = referenceControlSettingsXml.GetEnum(ReferenceControlSettingsXml.CanMarkupExtract, BooleanType.Default);
            referenceControlSettings.MarkupExtractLabel = referenceControlSettingsXml.GetString(ReferenceControlSettingsXml.MarkupExtractLabel);
        }


        protected override void createXml(ReferenceControlSettings referenceControlSettings, XElement referenceControlSettingsXml)
        {
            // Each flag passes the default matching its read line. For example,
            // CanToggleThumbnails is written with true because it is read with true, and
            // ShowThumbnails with false because it is read with false.
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanManageCompositeDocuments, referenceControlSettings.CanManageCompositeDocuments, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ShowThumbnails, referenceControlSettings.ShowThumbnails, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanToggleThumbnails, referenceControlSettings.CanToggleThumbnails, true);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanAddFormLetters, referenceControlSettings.CanAddFormLetters, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanAdd, referenceControlSettings.CanAdd, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanEdit, referenceControlSettings.CanEdit, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanDownload, referenceControlSettings.CanDownload, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanMarkup, referenceControlSettings.CanMarkup, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanOpen, referenceControlSettings.CanOpen, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanRemove, referenceControlSettings.CanRemove, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanUpdate, referenceControlSettings.CanUpdate, false);
            // These literal defaults must stay identical to the ones in createFromXml. Changing
            // only one side would alter what a missing value reads back as.
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ReferenceTypeDataSource, referenceControlSettings.ReferenceTypeDataSource, "alnevan_Reference.ReferenceTypeLookup");
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.DefaultReferenceTypeKey, referenceControlSettings.DefaultReferenceTypeKey, "SupportingDocument");
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.AlwaysIncludeOnSend, referenceControlSettings.AlwaysIncludeOnSend, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.AlwaysIncludeMarkupOnSend, referenceControlSettings.AlwaysIncludeMarkupOnSend, false);
            // Text values without a default are written as they are held, null included.
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.AppName, referenceControlSettings.AppName);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.EntityDefName, referenceControlSettings.EntityDefName);
            // IncludeChildReferences uses false as its write default, like the other plain flags.
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.IncludeChildReferences, referenceControlSettings.IncludeChildReferences, false);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ChildReferencesDataSource, referenceControlSettings.ChildReferencesDataSource);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ChildrenDataSourceField, referenceControlSettings.ChildrenDataSourceField);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.ChildrenReferencesDataSourceField, referenceControlSettings.ChildrenReferencesDataSourceField);
            // Default is the write default for CanMarkupExtract, matching its read fallback.
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.CanMarkupExtract, referenceControlSettings.CanMarkupExtract, BooleanType.Default);
            referenceControlSettingsXml.SetValue(ReferenceControlSettingsXml.MarkupExtractLabel, referenceControlSettings.MarkupExtractLabel);
        }
    }
}
