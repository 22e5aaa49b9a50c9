/*
 * Holds the outcome of one execute call: the base Result data plus a context parameter collection
 * and the raw ResultXml element.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.service.execute
{
    public class ExecuteResult : Result
    {
        #region Properties

        /// <summary>
        /// returns the context parameters
        /// </summary>
        public ParameterCollection ContextParameters { get; set; }

        public XElement ResultXml { get; set; }
        #endregion

        #region Constructors

        public ExecuteResult()
        {
            this.ContextParameters = new ParameterCollection();
        }
        
        /// <summary>
        /// Goes through the base constructor only, so ContextParameters stays null here, unlike
        /// with the parameterless constructor.
        /// </summary>
        public ExecuteResult(Result result): base(result)
        {
        }
        #endregion
    }
}
