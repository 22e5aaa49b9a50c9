namespace alnevan.galnelio.eula
{
    /// <summary>
    /// A document in HTML formated text that represent the EULA
    /// with respect to certain language.
    /// </summary>
    public class EulaBody
    {
        private string _body;
        private string _cultureCode;

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        public string CultureCode
        {
            get { return _cultureCode; }
            set { _cultureCode = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves Body and CultureCode null.
        /// </summary>
        public EulaBody() { }

        /// <summary>
        /// Copies both strings into a new body.
        /// </summary>
        public EulaBody(EulaBody eulaBody)
        {
            this.Body = eulaBody.Body;
            this.CultureCode = eulaBody.CultureCode;
        }
    }
}
