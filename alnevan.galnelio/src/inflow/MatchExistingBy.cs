/*
 * Ways to match existing items; Default 0 and None 1 are distinct values, so None is not the
 * default.
 */
namespace alnevan.galnelio.inflow
{
    public enum MatchExistingBy
    {
        Default         = 0,
        None            = 1,
        Attribute       = 2,
        Id              = 3,
        DataSource      = 4,
        Script          = 5
    }
}
