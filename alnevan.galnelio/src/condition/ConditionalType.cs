/*
 * Fourteen conditional kinds. The trailing comments record each implicit value, and those values
 * shift if members are inserted or reordered.
 */
namespace alnevan.galnelio.condition
{
    public enum ConditionalType
    {
        And,     // 0
        Or,      // 1
        Attribute,   // 2
        Parameter,   // 3
        Parentheses, // 4
        Property,    // 5
        Expression,  // 6
        Literal,     // 7
        Script,      // 8
        AlwaysTrue,  // 9
        Role,        // 10
        Group,       // 11
        App,         // 12
        Step         // 13
    }
}
