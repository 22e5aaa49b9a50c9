/*
 * A mutable holder for a single string. The parameterless constructor leaves Value null.
 */
namespace alnevan.galnelio.common
{
    public class StringValue
    {
        #region Constructors & Destructor

        public StringValue()
        {
        }

        public StringValue(string value)
        {
            Value = value;
        }
        #endregion
    
        #region Public Properties

        public string Value { get; set; }

        #endregion
        
    }
}
