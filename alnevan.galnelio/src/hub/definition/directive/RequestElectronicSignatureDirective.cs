/*
 * Describes an electronic signature request directive. It holds recipient actors, event names for
 * the signed and declined outcomes, and a path for the decline reason. It also holds subject and
 * body text, target and source document paths, merge and include options, a portable view name and
 * an initiator notification flag. All values sit as scalars in the property collection under fixed
 * keys, and each setter returns the directive for chaining. Three flags read as false when unset,
 * while NotifyInitiator reads as true.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class RequestElectronicSignatureDirective : Directive
    {
        public String Actors()
        {
            return Properties.String(Names.Actors);
        }

        public RequestElectronicSignatureDirective Actors(String actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        public String SignedEvent()
        {
            return Properties.String(Names.SignedEvent);
        }

        public RequestElectronicSignatureDirective SignedEvent(String signedEvent)
        {
            Properties.String(Names.SignedEvent, signedEvent);
            return this;
        }
        
        public String DeclinedEvent()
        {
            return Properties.String(Names.DeclinedEvent);
        }

        public RequestElectronicSignatureDirective DeclinedEvent(String declinedEvent)
        {
            Properties.String(Names.DeclinedEvent, declinedEvent);
            return this;
        }
        
        public String DeclinedReasonPath()
        {
            return Properties.String(Names.DeclinedReasonPath);
        }

        public RequestElectronicSignatureDirective DeclinedReasonPath(String declinedReasonPath)
        {
            Properties.String(Names.DeclinedReasonPath, declinedReasonPath);
            return this;
        }
        
        
        public String Subject()
        {
            return Properties.String(Names.Subject);
        }

        public RequestElectronicSignatureDirective Subject(String subject)
        {
            Properties.String(Names.Subject, subject);
            return this;
        }
        
        public String Body()
        {
            return Properties.String(Names.Body);
        }

        public RequestElectronicSignatureDirective Body(String body)
        {
            Properties.String(Names.Body, body);
            return this;
        }

        public String TargetDocumentPath()
        {
            return Properties.String(Names.TargetDocumentPath);
        }

        public RequestElectronicSignatureDirective TargetDocumentPath(String targetDocumentPath)
        {
            Properties.String(Names.TargetDocumentPath, targetDocumentPath);
            return this;
        }

        /// <summary>
        /// Stored as a single string and returned unchanged.
        /// </summary>
        public String SourceDocumentPaths()
        {
            return Properties.String(Names.SourceDocumentPaths);
        }

        public RequestElectronicSignatureDirective SourceDocumentPaths(String sourceDocumentPaths)
        {
            Properties.String(Names.SourceDocumentPaths, sourceDocumentPaths);
            return this;
        }

        /// <summary>
        /// Falls back to false when the key is absent.
        /// </summary>
        public Boolean SourceDocumentOnlyIncludeOnSend()
        {
            return Properties
                .BoolOrDefault(Names.SourceDocumentOnlyIncludeOnSend, false)
                .Value;
        }

        public RequestElectronicSignatureDirective SourceDocumentOnlyIncludeOnSend(Boolean sourceDocumentOnlyIncludeOnSend)
        {
            Properties.Bool(Names.SourceDocumentOnlyIncludeOnSend, sourceDocumentOnlyIncludeOnSend);
            return this;
        }

        /// <summary>
        /// Also false when unset. The document name stored under the next key is separate, and this
        /// flag neither clears nor requires it.
        /// </summary>
        public Boolean SourceDocumentMergeOnSend()
        {
            return Properties
                .BoolOrDefault(Names.SourceDocumentMergeOnSend, false)
                .Value;
        }

        public RequestElectronicSignatureDirective SourceDocumentMergeOnSend(Boolean sourceDocumentMergeOnSend)
        {
            Properties.Bool(Names.SourceDocumentMergeOnSend, sourceDocumentMergeOnSend);
            return this;
        }
        
        public String SourceDocumentMergeOnSendDocumentName()
        {
            return Properties.String(Names.SourceDocumentMergeOnSendDocumentName);
        }

        public RequestElectronicSignatureDirective SourceDocumentMergeOnSendDocumentName(String sourceDocumentMergeOnSendDocumentName)
        {
            Properties.String(Names.SourceDocumentMergeOnSendDocumentName, sourceDocumentMergeOnSendDocumentName);
            return this;
        }
        
        
        public String PortableViewName()
        {
            return Properties.String(Names.PortableViewName);
        }

        public RequestElectronicSignatureDirective PortableViewName(String portableViewName)
        {
            Properties.String(Names.PortableViewName, portableViewName);
            return this;
        }


        /// <summary>
        /// Defaults to true when absent, the only flag in this type with that fallback. Turning it
        /// off therefore needs an explicitly stored false.
        /// </summary>
        public Boolean NotifyInitiator()
        {
            return Properties
                .BoolOrDefault(Names.NotifyInitiator, true)
                .Value;
        }

        public RequestElectronicSignatureDirective NotifyInitiator(Boolean notifyInitiator)
        {
            Properties.Bool(Names.NotifyInitiator, notifyInitiator);
            return this;
        }
        
        
        /// <summary>
        /// The new property collection is named ElectronicSignature, not after the class.
        /// </summary>
        public RequestElectronicSignatureDirective()
        :
            base(Names.ElectronicSignature) 
        {}

        public RequestElectronicSignatureDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        /// <summary>
        /// Keys for each stored value. The first entry is the directive name rather than a value
        /// key.
        /// </summary>
        static class Names
        {
            public const string ElectronicSignature = "ElectronicSignature";
            public const string Actors = "Actors";
            public const string SignedEvent = "SignedEvent";
            public const string DeclinedEvent = "DeclinedEvent";
            public const string Subject = "Subject";
            public const string Body = "Body";
            public const string TargetDocumentPath = "TargetDocumentPath";
            public const string SourceDocumentPaths = "SourceDocumentPaths";
            public const string SourceDocumentOnlyIncludeOnSend = "SourceDocumentOnlyIncludeOnSend";
            public const string SourceDocumentMergeOnSend = "SourceDocumentMergeOnSend";
            public const string SourceDocumentMergeOnSendDocumentName = "SourceDocumentMergeOnSendDocumentName";
            public const string PortableViewName = "PortableViewName";
            public const string DeclinedReasonPath = "DeclinedReasonPath";
            public const string NotifyInitiator = "NotifyInitiator";
        }
    }
}
