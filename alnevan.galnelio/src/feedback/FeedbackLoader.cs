/*
 * Converts Feedback records to and from XML through the shared loader base, which receives the
 * names of the single and collection elements. createFromXml fills each scalar field by name and
 * then rebuilds the operation list. createXml writes the same fields, plus an Operations element
 * when there are operations.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.feedback
{
    /// <summary>
    /// This type of loader is used to convert between the 
    /// Feedback object and its XML representation (where
    /// it is persisted as a file).
    /// </summary>
    public class FeedbackLoader : LoaderBase<Feedback>
    {
        /// <summary>
        /// Element and attribute names used in the feedback XML; Username serves both for the
        /// record's user and for each operation's user.
        /// </summary>
        private static class Xml
        {
            public const string Feedback = "Feedback";
            public const string Feedbacks = "Feedbacks";
            public const string Id = "Id";
            public const string Username = "Username";
            public const string Domain = "Domain";
            public const string Comment = "Comment";
            public const string Created = "Created";
            public const string Environment = "Environment";
            public const string Closed = "Closed";
            public const string Operations = "Operations";
            public const string Operation = "Operation";
            public const string Time = "Time";
            public const string Action = "Action";
            public const string Impact = "Impact";
        }

        public FeedbackLoader()
            : base(Xml.Feedback, Xml.Feedbacks)
        {
        }

        protected override void createFromXml(XElement feedbackXml, Feedback feedback)
        {
            // Fields are looked up by name, so their order in the XML does not matter, and the
            // write order below need not match this one.
            feedback.Id = feedbackXml.GetInt(Xml.Id);
            feedback.Comment = feedbackXml.GetString(Xml.Comment);
            feedback.Created = feedbackXml.GetDateTime(Xml.Created);
            feedback.Domain = feedbackXml.GetString(Xml.Domain);
            feedback.Environment = feedbackXml.GetString(Xml.Environment);
            feedback.Username = feedbackXml.GetString(Xml.Username);
            feedback.Closed = feedbackXml.GetBool(Xml.Closed);
            feedback.Impact = feedbackXml.GetString(Xml.Impact);

            // A missing Operations element leaves the list as it was. Items are appended to the
            // list, which must be non-null, as the Feedback constructor makes it.
            var operations = feedbackXml.Element(Xml.Operations);
            if (operations != null)
            {
                // Only direct Operation children are read, in document order.
                foreach (var oper in operations.Elements(Xml.Operation))
                {
                    var action = oper.GetString(Xml.Action);
                    var time = oper.GetDateTime(Xml.Time);
                    var user = oper.GetString(Xml.Username);

                    // The user value read from XML goes to FeedbackOperation.UserName, which is
                    // spelled differently from the record's Username.
                    var operation = new FeedbackOperation() { Action = action, Time = time, UserName = user };
                    feedback.Operations.Add(operation);
                }
            }
        }

        protected override void createXml(Feedback feedback, XElement feedbackXml)
        {
            feedbackXml.SetValue(Xml.Id, feedback.Id);
            feedbackXml.SetValue(Xml.Impact, feedback.Impact);
            feedbackXml.SetValue(Xml.Comment, feedback.Comment);
            feedbackXml.SetValue(Xml.Created, feedback.Created);
            feedbackXml.SetValue(Xml.Domain, feedback.Domain);
            feedbackXml.SetValue(Xml.Environment, feedback.Environment);
            feedbackXml.SetValue(Xml.Username, feedback.Username);
            feedbackXml.SetValue(Xml.Closed, feedback.Closed, false);

            // No Operations element is written for a null or empty list; reading into a new
            // Feedback gives an empty list in both cases.
            if (feedback.Operations != null && feedback.Operations.Count > 0)
            {
                XElement operationList = new XElement(Xml.Operations);
                foreach (var oper in feedback.Operations)
                {
                    // Each operation writes its action, time and user under the same names
                    // createFromXml reads, so a record survives a round trip.
                    XElement operation = new XElement(Xml.Operation);
                    operation.SetValue(Xml.Action, oper.Action);
                    operation.SetValue(Xml.Time, oper.Time);
                    operation.SetValue(Xml.Username, oper.UserName);
                    operationList.Add(operation);
                }
                feedbackXml.Add(operationList);
            }
        }
    }
}
