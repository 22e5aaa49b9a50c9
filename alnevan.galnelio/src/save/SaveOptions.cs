/*
 * Carries the switches a save process reads to skip individual stages such as scripting,
 * validation, indexing or notifications, along with context parameters, reference-linking settings
 * and attribute filtering. Every bool starts false except CleanupFileBatches, and
 * ReferenceLinkingSettings starts as a new instance; the other reference-typed settings start
 * null. The Get and Set methods wrap the same auto-properties, so either style changes the same
 * value. SkipAttribute is the only member with logic: it consults SkipAttributeOptions to decide,
 * per attribute name and data type, whether that attribute is left out.
 */
using System.Collections.Generic;
using alnevan.galnelio.context;
using alnevan.galnelio.entity;
using alnevan.galnelio.entityflow;

namespace alnevan.galnelio.save
{
    /// <summary>
    /// This class contains options that affect the save process
    /// </summary> 

    public class SaveOptions
    {
        #region " Accessors "

        //************* Members

        public bool DisableBeforeSaveScripting { get; set; }
        public bool DisableAfterSaveScripting { get; set; }
        public bool DisableMessageRouting { get; set; }
        public bool DisableDomainNotifications { get; set; }
        public bool DisableDataStoreProcessing { get; set; }
        public bool DisableFullTextIndexing { get; set; }
        public bool DisablePostProcessing { get; set; }
        public bool DisableValidation { get; set; }
        public bool DisableAppListNameValidation { get; set; }
        public bool DisableRequiredFieldValidation { get; set; }
        public bool DisableTokenizationOnExistingEntities { get; set; }
        public bool DisableCalculatedAttributeProcessing { get; set; }
        public bool CleanupFileBatches { get; set; }
        public bool ForceSaveEmptyAttributes { get; set; }
        public bool AllowClientIdAttribute { get; set; }
        public ContextParameterCollection ContextParameters { get; set; }
        public string ExcludeDeleteBatchId { get; set; }
        public bool DisableRenderProcessing { get; set; }
        public bool DisablePreparingReferences { get; set; }
        public EntityFlowReferenceSettings ReferenceLinkingSettings { get; set; }
        public SkipAttributeOptions SkipAttributeOptions { get; set; }
        public bool DisableResolvePortableViewRenderTargets { get; set; }
        public bool DisableScheduledItemProcessing { get; set; }
        public bool DisableCommunitySyncCheck { get; set; }
        public bool DisableCheckArchiving { get; set; }
        public bool DisableProcessNotifications { get; set; }
        public bool DisableEntityTriggers { get; set; }
        public bool DisableEntityWorkflowTriggers { get; set; }
        public HashSet<string> SkipAttributes { get; set; }
        public bool DisableFileMarkupPropagation { get; set; }
        public bool DisableEntityFlowManagement { get; set; }
        #endregion

        //****** Constructors
        public SaveOptions()
        {
            // CleanupFileBatches is the one flag that defaults to true, so callers must set it
            // false to turn that step off.
            CleanupFileBatches = true;
            // Created up front so SuppressReferenceLinking and readers of these settings start
            // with an object, though the public setter can still replace it with null.
            ReferenceLinkingSettings = new EntityFlowReferenceSettings();
        }

        public void SetDisableBeforeSaveScripting(bool disableBeforeSaveScripting)
        {
            DisableBeforeSaveScripting = disableBeforeSaveScripting;
        }

        public void SetDisableAfterSaveScripting(bool disableAfterSaveScripting)
        {
            DisableAfterSaveScripting = disableAfterSaveScripting;
        }

        public void SuppressReferenceLinking()
        {
            // The public setter may have left this null, so a fresh instance is created before the
            // flag is set rather than dereferencing null.
            if (ReferenceLinkingSettings == null)
            {
                ReferenceLinkingSettings = new EntityFlowReferenceSettings();
            }
            ReferenceLinkingSettings.SupressReferenceLinking = true;
        }

        public bool GetDisableBeforeSaveScripting()
        {
            return DisableBeforeSaveScripting;
        }

        public bool GetDisableAfterSaveSripting()
        {
            return DisableAfterSaveScripting;
        }

        public void SetForceSaveEmptyAttributes(bool forceSaveEmptyAttributes)
        {
            ForceSaveEmptyAttributes = forceSaveEmptyAttributes;
        }

        public bool GetForceSaveEmptyAttributes()
        {
            return ForceSaveEmptyAttributes;
        }

        /// <summary>
        /// Returns true when the attribute should be skipped. Entity-typed attributes are judged
        /// against the complex sets, and every other data type against the simple sets. A name in
        /// the denied set is skipped outright; otherwise, when the matching UnlessAccepted flag is
        /// on, any name missing from the accepted set is skipped.
        /// </summary>
        public bool SkipAttribute(string attributeName, EntityAttributeDataType dataType)
        {
            // With no filter options configured, nothing is skipped.
            if (SkipAttributeOptions == null)
            {
                return false;
            }

            if (dataType == EntityAttributeDataType.Entity)
            {
                if (SkipAttributeOptions.DeniedComplexAttributes.Contains(attributeName))
                {
                    return true;
                }

                if (SkipAttributeOptions.DenyComplexAttributesUnlessAccepted &&
                    !SkipAttributeOptions.AcceptedComplexAttributes.Contains(attributeName))
                {
                    return true;
                }
            }
            else
            {
                if (SkipAttributeOptions.DeniedSimpleAttributes.Contains(attributeName))
                {
                    return true;
                }

                // Example: with DenySimpleAttributesUnlessAccepted true and
                // AcceptedSimpleAttributes holding Name, a non-Entity attribute Age is skipped.
                // Name is kept unless DeniedSimpleAttributes also lists it, because that check
                // runs first.
                if (SkipAttributeOptions.DenySimpleAttributesUnlessAccepted &&
                    !SkipAttributeOptions.AcceptedSimpleAttributes.Contains(attributeName))
                {
                    return true;
                }
            }

            return false;
        }

    }
}
