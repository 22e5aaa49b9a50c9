/*
 * Wraps one or more ErrorMessage values in an exception whose Message joins their details with
 * commas.
 */
using alnevan.galnelio.message;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio {
    public class PlatformException : Exception {

        private ErrorMessage[] _errors;

        public IEnumerable<ErrorMessage> Errors { get { return _errors; } }

        public PlatformException(string caption, string detail) : this(new ErrorMessage(caption, detail)) { }

        public PlatformException(string detail) {
            _errors = new ErrorMessage[] { new ErrorMessage(detail) };
        }

        public PlatformException(string detailFormat, params object[] detailFormatParams) : this(string.Format(detailFormat, detailFormatParams)) { }

        public PlatformException(ErrorMessage error) {
            _errors = new ErrorMessage[] { error };
        }

        public PlatformException(IEnumerable<ErrorMessage> errors) {
            // Copies the sequence into an array, so the set of errors is fixed at construction; an
            // empty sequence is accepted.
            _errors = errors.ToArray();
        }

        public override string Message {
            get {
                // With no errors, the exception falls back to the base message, since no
                // constructor here passes a message to base.
                if (_errors.Length == 0) {
                    return base.Message;
                }

                // For example, errors with details "a" and "b" give the message "a, b".
                return string.Join(", ", _errors.Select(o => o.Detail));
            }
        }
    }
}
