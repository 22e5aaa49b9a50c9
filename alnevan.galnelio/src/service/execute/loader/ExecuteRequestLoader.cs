/*
 * Converts ExecuteRequest objects to and from XML, covering the command name, the id and two
 * optional child sections. Parameters and context parameters are handed to shared collection
 * loaders. Each section is written only when it has content and read only when its element is
 * present.
 */
using System.Linq;
using alnevan.galnelio.context.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.service.execute.loader
{
    /// <summary>
    /// A converter between strongly typed ExecuteRequests and Xml
    /// </summary>
    public class ExecuteRequestLoader : LoaderBase<ExecuteRequest>
    {
        #region Constructors
        /// <summary>
        /// Static and created once in the static constructor, so every ExecuteRequestLoader reuses
        /// the same two collection loaders.
        /// </summary>
        private static ContextParameterCollectionLoader _contextParameterCollectionLoader;
        private static ParameterCollectionLoader _parameterCollectionLoader;

        static ExecuteRequestLoader()
        {
            _contextParameterCollectionLoader = new ContextParameterCollectionLoader();
            _parameterCollectionLoader = new ParameterCollectionLoader();
        }

        public ExecuteRequestLoader()
            : base("Execute", "Executes")
        {
        }
        #endregion

        
        #region Methods
        protected override void createFromXml(XElement executeRequestXml, ExecuteRequest executeRequest)
        {
            executeRequest.CommandName = executeRequestXml.GetString("Command");
            executeRequest.Id = executeRequestXml.GetString("Id");

            var parametersXml = executeRequestXml.Element("Parameters");

            // Without a Parameters element the property keeps the value the request already had;
            // it is not cleared.
            if (parametersXml != null)
            {
                executeRequest.Parameters = _parameterCollectionLoader.CreateFromXml(parametersXml);
            }

            var contextParametersXml = executeRequestXml.Element("ContextParameters");

            if (contextParametersXml != null)
            {
                executeRequest.ContextParameters = _contextParameterCollectionLoader.CreateFromXml(contextParametersXml);
            }
        }

        protected override void createXml(ExecuteRequest executeRequest, XElement executeRequestXml)
        {
            executeRequestXml.SetValue("Command", executeRequest.CommandName);
            executeRequestXml.SetValue("Id", executeRequest.Id);

            // A null or empty collection writes no Parameters element at all, and on reading that
            // absence leaves Parameters at whatever the target request started with.
            if (executeRequest.Parameters != null && executeRequest.Parameters.Any())
            {
                var parametersXml = _parameterCollectionLoader.CreateXml(executeRequest.Parameters);

                executeRequestXml.Add(parametersXml);
            }

            // Context is written only when HasContext is true, and under the name
            // ContextParameters that createFromXml looks for.
            if (executeRequest.ContextParameters != null && executeRequest.ContextParameters.HasContext)
            {
                var contextParametersXml = _contextParameterCollectionLoader.CreateXml(executeRequest.ContextParameters, "ContextParameters");

                executeRequestXml.Add(contextParametersXml);
            }
        }
        #endregion
    }
}
