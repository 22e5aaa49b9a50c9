namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Class for specifying a attribute token, a attribute token is a way to store other name the attribute has but without 
    /// corresponding to the attribute configuration
    /// </summary>
    public class AttributeToken
    {
        private string _label;
        private string _value;

        /// <summary>
        /// Constructor
        /// </summary>
        public AttributeToken() { }

        /// <summary>
        /// Copy constructor 
        /// </summary>
        /// <param name="token">Token to be copy</param>
        public AttributeToken(AttributeToken token)
            : this()
        {
            this.Label = token.Label;
            this.Value = token.Value;
        }

        /// <summary>
        /// Token label
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Token value
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
