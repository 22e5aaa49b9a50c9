/*
 * Records the progress and outcome of an import: its status, display and diagnostic messages, an
 * error list, and counts of new, updated, deleted, unchanged and failed items. Each [DataMember]
 * property is serialized by the data contract. Successful is computed from other counts and is not
 * a data member. The copy constructor copies every stored value and gives the copy its own error
 * list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.import
{
    [DataContract]
    public class ImportState
    {
        [DataMember]
        public List<string> ErrorMessages { get; set; }

        [DataMember]
        public string ProgressDisplayMessage { get; set; }

        [DataMember]
        public ImportStatus ImportStatus { get; set; }

        [DataMember]
        public string DiagnosticErrorMessage { get; set; }

        [DataMember]
        public int Failed { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public int ItemsUpdated { get; set; }

        [DataMember]
        public int NewSuccessful { get; set; }

        [DataMember]
        public int NotUpdatedNoChange { get; set; }
        
        [DataMember]
        public int ItemsDeleted { get; set; }

        /// <summary>
        /// Sum of new, updated and deleted items; unchanged and failed items are not counted.
        /// Example: 3 new, 2 updated and 1 deleted gives 6.
        /// </summary>
        public int Successful
        {
            get
            {
                return NewSuccessful + ItemsUpdated + ItemsDeleted;
            }
        }

        [DataMember]
        public int Total { get; set; }

        [DataMember]
        public bool PassedValidation { get; set; }

        [DataMember]
        public string MergedFileLink { get; set; }

        public ImportState()
        {
            // Starts with an empty list so callers can add errors without a null check.
            ErrorMessages = new List<string>();
        }

        public ImportState(ImportState state)
        {
            // A new list, so later changes to either state's errors do not show in the other; the
            // source's list must not be null.
            ErrorMessages = new System.Collections.Generic.List<string>(state.ErrorMessages);
            ProgressDisplayMessage = state.ProgressDisplayMessage;
            ImportStatus = state.ImportStatus;
            DiagnosticErrorMessage = state.DiagnosticErrorMessage;
            Failed = state.Failed;
            FileName = state.FileName;
            ItemsUpdated = state.ItemsUpdated;
            NewSuccessful = state.NewSuccessful;
            NotUpdatedNoChange = state.NotUpdatedNoChange;
            ItemsDeleted = state.ItemsDeleted;
            Total = state.Total;
            PassedValidation = state.PassedValidation;
            MergedFileLink = state.MergedFileLink;
        }
    }
}
