/*
 * A property-backed collection of directives that builds every element through one factory. Both
 * constructors pass createDirective to PropertiedCollection, one for a new collection with a given
 * name and one for existing properties. The factory chooses the concrete directive type from each
 * entry's property name and hands that entry's property collection to the new directive.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System;
using System.Threading.Tasks;

namespace alnevan.galnelio.hub.definition.directive
{
    public class DirectiveCollection : PropertiedCollection<Directive>
    {
        /// <summary>
        /// Starts a new collection under the given name, using createDirective as its element
        /// factory.
        /// </summary>
        public DirectiveCollection(System.String name) : base(name, createDirective) { }

        /// <summary>
        /// Wraps an existing property collection, again giving the base class createDirective as
        /// the element factory.
        /// </summary>
        public DirectiveCollection(PropertyCollection properties) : base(properties, createDirective) { }

        /// <summary>
        /// Dispatches on the stored property name, so the names here must match the names each
        /// directive passes to its base constructor. "MessageEvent" and "EventMessage" both map to
        /// the same type, as do "RequestElectronicSignature" and "ElectronicSignature" (the name
        /// that directive is built with). Any other name throws DefinitionException and aborts the load.
        /// </summary>
        private static Directive createDirective(PropertyCollection properties) {
            // A C# string switch compares exactly and is case-sensitive, so "map" does not find
            // MapDirective and falls to the default.
            switch (properties.PropertyName) {
                case "Copy":
                    return new CopyDirective(properties);
                case "Task":
                    return new TaskDirective(properties);
                case "Map":
                    return new MapDirective(properties);
                case "StepTo":
                    return new StepToDirective(properties);
                case "Event":
                    return new EventDirective(properties);
                case "ItemsEvent":
                    return new ItemsEventDirective(properties);
                case "InstallApp":
                    return new InstallAppDirective(properties);
                case "TaskClose":
                    return new TaskCloseDirective(properties);
                case "TaskRemove":
                    return new TaskRemoveDirective(properties);
                case "Store":
                    return new StoreDirective(properties);
                case "Apply":
                    return new ApplyDirective(properties);
                case "Assertion":
                    return new AssertionDirective(properties);
                case "Message":
                    return new MessageDirective(properties);
                case "MessageEvent":
                case "EventMessage":
                    return new MessageEventDirective(properties);
                case "RegisterAccount":
                    return new RegisterAccountDirective(properties);
                case "AccountStatusEvent":
                    return new AccountStatusEventDirective(properties);
                case "Transport":
                    return new TransportDirective(properties);
                case "TransportEvent":
                    return new TransportEventDirective(properties);
                case "TransportTaskClose":
                    return new TransportTaskCloseDirective(properties);
                case "RequestElectronicSignature":
                case "ElectronicSignature":
                    return new RequestElectronicSignatureDirective(properties);
                case "VoidElectronicSignature":
                    return new VoidElectronicSignatureDirective(properties);
                case "PartitionMap":
                    return new PartitionMapDirective(properties);
                case "Delete":
                    return new DeleteDirective(properties);
                case "Persist":
                    return new PersistDirective(properties);
                case "Validate":
                    return new ValidateDirective(properties);
                // The message carries the unrecognised name, so an entry named "Foo" gives
                // "Unknown directive Foo".
                default:
                    throw new DefinitionException(String.Format("Unknown directive {0}", properties.PropertyName));
            }
        }
    }
}
