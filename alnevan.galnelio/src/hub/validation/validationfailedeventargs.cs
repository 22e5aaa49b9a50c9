using System;

namespace alnevan.galnelio.hub.validation
{
    /// <summary>
    /// Subclass of EventArgs that describes what validation failed.
    /// </summary>
    public class ValidationFailedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the validation that failed, for handlers of a validation failed event.
        /// </summary>
        private Validation _validation;

        /// <summary>
        /// The validation that was not satisfied.
        /// </summary>
        public Validation Validation()
        {
            return _validation;
        }

        public ValidationFailedEventArgs(Validation validation)
        {
            _validation = validation;
        }
    }
}
