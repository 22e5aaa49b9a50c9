/*
 * An error message data contract that adds a numeric code, a finer sub-code and a type string to
 * the caption and detail it inherits from MessageBase. It is copied through the base copy
 * constructor and read or written as XML by ErrorMessageLoader.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.message
{
    [DataContract(Name = "ErrorMessage", Namespace = AlnevanConstant.AlnevanNamespace)]
    public class ErrorMessage : MessageBase
    {
        private long _code;
        private long _subCode;
        private string _type;

        public ErrorMessage() { }

        /// <summary>
        /// Copies caption and detail through the base constructor, then the three error fields; a
        /// null argument throws NullReferenceException inside the base copy constructor.
        /// </summary>
        public ErrorMessage(ErrorMessage errorMessage) : base(errorMessage)
        {
            Code = errorMessage.Code;
            SubCode = errorMessage.SubCode;
            Type = errorMessage.Type;
        }

        /// <summary>
        /// Chains implicitly to the parameterless base constructor, so Caption stays an empty
        /// string and Code and SubCode stay 0.
        /// </summary>
        public ErrorMessage(string detail)
        {
            Detail = detail;
        }

        public ErrorMessage(string caption, string detail) : this(caption, detail, 0) { }

        public ErrorMessage(string caption, string detail, long subCode)
        {
            Caption = caption;
            Detail = detail;
            SubCode = subCode;
        }

        /// <summary>
        /// The Code of the error.
        /// </summary>
        [DataMember()]
        public long Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// The SubCode of the error - used to provide more finite error conditions.
        /// </summary>
        [DataMember()]
        public long SubCode
        {
            get { return _subCode; }
            set { _subCode = value; }
        }

        /// <summary>
        /// Optional data and information about the error.
        /// </summary>
        [DataMember()]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
