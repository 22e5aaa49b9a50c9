/*
 * Contact commands, plus ContactOptionEnum, whose zero member None is its unset value.
 */
namespace alnevan.galnelio.contact
{
    public enum ContactCommand
    {
        GetCurrentDomainContacts,
        LoggedUserContact,
        ResolveContactsByEmailAddress,
        AddContact,
        AddContactFromCommunity
    }
    public enum ContactOptionEnum
    {
        None,
        CurrentUser,
        SpecificUser,
    }
}
