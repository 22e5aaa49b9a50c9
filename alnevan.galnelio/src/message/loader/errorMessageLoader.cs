/*
 * Maps ErrorMessage to and from XML under the element name "Error", used for both the single and
 * list forms; the base loader handles Caption and Detail first, then the error fields are added.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.message.loader
{
    public class ErrorMessageLoader : MessageBaseLoader<ErrorMessage>
    {
        public ErrorMessageLoader()
            : base("Error", "Error")
        {

        }

        protected override void createFromXml(XElement errorMessageXml, ErrorMessage errorMessage)
        {
            base.createFromXml(errorMessageXml, errorMessage);

            errorMessage.Code = errorMessageXml.GetLong("Code");
            // SubCode is stored in an element named "ErrorCode", not "SubCode"; createXml uses the
            // same name, so a round trip keeps the value.
            errorMessage.SubCode = errorMessageXml.GetLong("ErrorCode");
            errorMessage.Type = errorMessageXml.GetString("Type");
        }

        protected override void createXml(ErrorMessage errorMessage, XElement errorMessageXml)
        {
            base.createXml(errorMessage, errorMessageXml);

            errorMessageXml.SetValue("Code", errorMessage.Code);
            errorMessageXml.SetValue("ErrorCode", errorMessage.SubCode);
            errorMessageXml.SetValue("Type", errorMessage.Type);
        }
    }
}
