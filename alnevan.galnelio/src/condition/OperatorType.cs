/*
 * Sixteen comparison operators, most of them in negated pairs such as In and NotIn; Equals is zero
 * and therefore the default.
 */
namespace alnevan.galnelio.condition
{
    public enum OperatorType
    {
        Equals,
        DoesNotEqual,
        Contains,
        DoesNotContain,
        In,
        NotIn,
        IsGreaterThan,
        IsGreaterThanOrEqualTo,
        IsLessThan,
        IsLessThanOrEqualTo,
        IsEmpty,
        IsNotEmpty,
        IsNull,
        IsNotNull,
        IsTrue,
        IsFalse
    }
}
