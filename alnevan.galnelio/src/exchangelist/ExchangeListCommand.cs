/*
 * Declares an exchange list command enum with a single member.
 */
namespace alnevan.galnelio.exchangelist
{
    public enum ExchangeListCommand
    {
        GetExchangeEntityViews
    }
}
