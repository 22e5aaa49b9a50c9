/*
 * Reads ExecuteResult objects from XML: the Id, the shared result fields through
 * ResultHelper.FillResult, the raw ResultXml child, and an optional ContextParameters section
 * parsed as a plain parameter collection.
 */
using System;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.service.execute.loader
{
    /// <summary>
    /// A converter between strongly typed ExecuteResults and Xml
    /// </summary>
    public class ExecuteResultLoader : LoaderBase<ExecuteResult>
    {
        #region Constructors
        /// <summary>
        /// Created once in the static constructor and shared by every instance.
        /// </summary>
        private static ParameterCollectionLoader _parameterCollectionLoader;

        static ExecuteResultLoader()
        {
            _parameterCollectionLoader = new ParameterCollectionLoader();
        }

        public ExecuteResultLoader()
            : base("ExecuteResult", "ExecuteResults")
        {
        }
        #endregion

        #region Methods
        protected override void createFromXml(XElement executeResultXml, ExecuteResult executeResult)
        {
            executeResult.Id = executeResultXml.GetString("Id");

            ResultHelper.FillResult(executeResultXml, executeResult);

            XElement resultXmlChild = executeResultXml.Element("ResultXml");

            // Stores the child XElement object itself, still attached to its source tree; the
            // value is null when the element is absent.
            executeResult.ResultXml = resultXmlChild;

            XElement contextParametersXml = executeResultXml.Element("ContextParameters");

            // When the element is absent, ContextParameters keeps the collection the result
            // already had.
            if (contextParametersXml != null)
            {
                executeResult.ContextParameters = _parameterCollectionLoader.CreateFromXml(contextParametersXml);
            }
        }

        protected override void createXml(ExecuteResult executeResult, XElement executeResultXml)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
