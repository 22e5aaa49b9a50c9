/*
 * Query kinds; Default is 0 and the others are numbered explicitly up to Configuration 5.
 */
namespace alnevan.galnelio.hub.query
{
    public enum QueryType
    {
        Default = 0,
        MessageParticipant = 1,
        Apps = 2,
        FundingBudgetItem = 3,
        CostItemStatus = 4,
        Configuration = 5
    }
}
