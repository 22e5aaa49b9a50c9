/*
 * Gathers the outcome of an operation as lists of error and confirmation messages, plus optional
 * notification items, a controller state and an id. Success is derived rather than stored:
 * CompletedWithoutErrors is true exactly when the error list is empty. The parameterless
 * constructor creates both message lists but leaves NotificationItems null.
 */
using System.Collections.Generic;
using alnevan.galnelio.controller;
using alnevan.galnelio.domainnotification;
using alnevan.galnelio.message;

namespace alnevan.galnelio.common
{
    public class Result
    {
        #region Constructors & Destructor

        public Result()
        {
            Errors = new List<ErrorMessage>();
            Confirmations = new List<ConfirmationMessage>();
        }

        /// <summary>
        /// A convenience constructor that starts with a single error, so HasErrors is true right
        /// away.
        /// </summary>
        public Result(string errorCaption, string errorMessage) : this()
        {
            AddError(new ErrorMessage(errorCaption, errorMessage));
        }

        /// <summary>
        /// The three lists are assigned by reference and not cloned, so adding an error through
        /// either Result changes both. ControllerState is not carried over, and this constructor
        /// does not chain to the parameterless one.
        /// </summary>
        public Result(Result result)
        {
            Id = result.Id;
            Errors = result.Errors;
            Confirmations = result.Confirmations;
            NotificationItems = result.NotificationItems;
        }

        #endregion

        #region Public Methods

        public void AddError(ErrorMessage error)
        {
            Errors.Add(error);
        }

        public void AddErrors(IEnumerable<ErrorMessage> errors)
        {
            Errors.AddRange(errors);
        }

        public void AddConfirmation(string caption, string detail)
        {
            Confirmations.Add(new ConfirmationMessage(caption, detail));
        }

        #endregion

        #region Public Properties

        public virtual string Id { get; set; }

        public List<ErrorMessage> Errors { get; set; }
        public List<ConfirmationMessage> Confirmations { get; set; }
        public List<NotificationItem> NotificationItems { get; set; }
        public ControllerState ControllerState { get; set; }
        /// <summary>
        /// This is the negation of HasErrors, so confirmations alone do not affect it.
        /// </summary>
        public bool CompletedWithoutErrors
        {
            get { return !HasErrors; }
        }

        public bool HasErrors
        {
            get { return (Errors.Count > 0); }
        }

        public bool HasConfirmations
        {
            get { return (Confirmations.Count > 0); }
        }

        #endregion
    }
}
