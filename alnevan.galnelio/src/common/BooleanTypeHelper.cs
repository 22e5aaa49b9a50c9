/*
 * Converts between the three-state BooleanType and bool. Going one way, the Default state becomes
 * a fallback chosen by the caller; going the other way, a null bool becomes Default.
 */
namespace alnevan.galnelio.common
{
    public static class BooleanTypeHelper
    {
        #region Public Static Methods & Extension Methods

        /// <summary>
        /// For example, Default with valueIfDefault true returns true. Any value other than True or
        /// False also takes the default branch.
        /// </summary>
        public static bool GetValue(this BooleanType type, bool valueIfDefault)
        {
            switch (type)
            {
                case BooleanType.True:
                    return true;
                case BooleanType.False:
                    return false;
                default:
                    return valueIfDefault;
            }
        }

        public static BooleanType SetValue(bool? value)
        {
            if (value == null)
                return BooleanType.Default;
            
            if (value.Value)
                return BooleanType.True;
            
            return BooleanType.False;
        }
        #endregion
    }
}
