using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.contact
{
    /// <summary>
    /// Sends contact commands and turns each response's XML into contacts or entity sets for the
    /// caller's handler.
    /// </summary>
    public class ContactController : ControllerBase
    {
        public ContactController(ControllerSettings settings, ControllerState controllerState) : base(settings, controllerState) { }

        /// <summary>
        /// Retrieves maintained contacts for the current domain.
        /// </summary>
        public void GetCurrentDomainContacts(DataResultHandler<IEnumerable<Contact>> dataResultHandler)
        {
            var getCurrentDomainContactsCommand = new Command(PlatformFeature.Contact, ContactCommand.GetCurrentDomainContacts);
            // Each call builds its own CommandController from this controller's Settings and
            // State.
            var commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(getCurrentDomainContactsCommand, (executeResult) =>
            {
                var dataResult = new DataResult<IEnumerable<Contact>>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    var contactsXml = executeResult.ResultXml.Element("Contacts");
                    // ToList builds the list here, so the handler gets a concrete list rather than
                    // a deferred query over the XML.
                    dataResult.Result = new ContactLoader(null).CreateListFromXml(contactsXml).ToList();
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Adds a contact based on the contact requested.
        /// </summary>
        /// <param name="contact">Contact information</param>
        /// <param name="sendInvite">Indicates if an invite should be sent.  If no user exists that matches the contact given it will
        /// either be added as a partner or a null result will be returned if the user is not found.
        /// If an invite was not requested, then override the result handler non-registered users will have a null result.
        /// </param>
        /// <param name="inviteMessage">Custom invite message</param>
        /// <param name="dataResultHandler">Containing the result for a contact</param>
        public void AddContact(Contact contact, bool sendInvite, string inviteMessage, DataResultHandler<Contact> dataResultHandler)
        {
            var addContactCommand = new Command(PlatformFeature.Contact, ContactCommand.AddContact);

            var contactXml = new ContactLoader(null).CreateXml(contact);
            // The contact is turned into XML text and passed through StringHelper.XmlEncode, then
            // sent as a single string parameter.
            addContactCommand.AddParameter("Contact", StringHelper.XmlEncode(contactXml.ToString()));
            addContactCommand.AddParameter("SendInvite", sendInvite);
            addContactCommand.AddParameter("InviteMessage", inviteMessage);

            var commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(addContactCommand, (executeResult) =>
            {
                var dataResult = new DataResult<Contact>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    // A successful response may have no Contact element, for example when no
                    // matching user exists and no invite was sent. Result then stays null, so
                    // callers must check it even on success.
                    var resultContactXml = executeResult.ResultXml.Element("Contact");
                    if (resultContactXml != null)
                    {
                        var contactResult = new ContactLoader(null).CreateFromXml(resultContactXml);
                        dataResult.Result = contactResult;
                    }
                }

                // processDataResult stamps State and runs the error handlers before the caller's
                // handler.
                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Adds a contact based on a user's global community and contract.
        /// </summary>
        /// <param name="communityContactKey">Contact key</param>
        /// <param name="dataResultHandler">Containing the result for a contact</param>
        public void AddContactFromCommunity(EntityKey communityContactKey, DataResultHandler<Contact> dataResultHandler)
        {
            var addContactCommand = new Command(PlatformFeature.Contact, ContactCommand.AddContactFromCommunity);
            // The key is sent as its string form, passed through StringHelper.XmlEncode.
            addContactCommand.AddParameter("CommunityKey", StringHelper.XmlEncode(communityContactKey.ToString()));

            var commandController = new CommandController(Settings, State);

            commandController.ExecuteCommand(addContactCommand, (executeResult) =>
            {
                var dataResult = new DataResult<Contact>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    // Without a Contact element, Result stays null on a successful call.
                    var contactXml = executeResult.ResultXml.Element("Contact");
                    if (contactXml != null)
                    {
                        var contactResult = new ContactLoader(null).CreateFromXml(contactXml);
                        dataResult.Result = contactResult;
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Returns the contact for the passed in e-mail address
        /// </summary>
        /// <param name="emailAddress">Email Address</param>
        /// <param name="dataResultHandler">Containing the result for an entity key and collection.</param>
        public void ResolveContactByEmailAddress(string emailAddress, DataResultHandler<EntitySet> dataResultHandler)
        {
            var resolveContact = new Command(PlatformFeature.Contact, ContactCommand.ResolveContactsByEmailAddress);
            resolveContact.AddParameter("EmailAddress", emailAddress);

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(resolveContact, (executeResult) =>
            {
                var dataResult = new DataResult<EntitySet>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    var resultXml = executeResult.ResultXml.Element("EntitySet");
                    if (resultXml != null)
                    {
                        var resultSet = new EntitySetLoader(null).CreateFromXml(resultXml);
                        // An empty entity set is reported as a null Result, so callers need only
                        // test for null, not for an empty set.
                        if (resultSet.Entities.Count > 0)
                        {
                            dataResult.Result = resultSet;
                        }
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Gets contact  entity set for logged user.
        /// </summary>
        /// <param name="dataResultHandler">Contains entity set for logged user</param>
        public void GetContactForLoggedUser(DataResultHandler<EntitySet> dataResultHandler)
        {
            var loggedContactCommand = new Command(PlatformFeature.Contact, ContactCommand.LoggedUserContact);
           
            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(loggedContactCommand, (executeResult) =>
            {
                var dataResult = new DataResult<EntitySet>(executeResult);

                if (dataResult.CompletedWithoutErrors)
                {
                    var resultXml = executeResult.ResultXml.Element("EntitySet");
                    if (resultXml != null)
                    {
                        var resultSet = new EntitySetLoader(null).CreateFromXml(resultXml);
                        // As in ResolveContactByEmailAddress, a missing or empty set leaves Result
                        // null even when the call succeeded.
                        if (resultSet.Entities.Count > 0)
                        {
                            dataResult.Result = resultSet;
                        }
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }
    }
}
