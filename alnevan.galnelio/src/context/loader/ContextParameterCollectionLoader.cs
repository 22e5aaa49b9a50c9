using System.Xml.Linq;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.context.loader
{
    /// <summary>
    /// This class creates ContextParameterCollection objects from xml data.
    /// </summary>
    public class ContextParameterCollectionLoader : LoaderBase<ContextParameterCollection>
    {
        /// <summary>
        /// An instance of the ParameterLoader class.
        /// </summary>
        private ParameterLoader _parameterLoader;

        /// <summary>
        /// An instance of the EntityFlowInstanceLoader class.
        /// </summary>
        private EntityFlowInstanceLoader _entityFlowInstanceLoader;

        /// <summary>
        /// Constructor
        /// </summary>
        public ContextParameterCollectionLoader()
            : base("ContextParameter", "ContextParameters")
        {
            // Neither loader here receives a session. The session constructor below passes one
            // only to the parameter loader.
            _parameterLoader = new ParameterLoader();
            _entityFlowInstanceLoader = new EntityFlowInstanceLoader();
        }

		/// <summary>
		/// Constructor that takes a Session Instance.
		/// </summary>
		/// <param name="sessionInstance">Session instance.</param>
        public ContextParameterCollectionLoader(SessionInstance sessionInstance)
            : base("ContextParameter", "ContextParameters", sessionInstance)
        {
            // The entity flow loader is built without the session even in this constructor.
            _parameterLoader = new ParameterLoader(sessionInstance);
            _entityFlowInstanceLoader = new EntityFlowInstanceLoader();
        }

        /// <summary>
        /// Creates the ContextParameterCollection from an xml file
        /// </summary>
        /// <param name="contextParameterCollectionXml">Xml string that contains the contextParameterCollection's data</param>
        /// <param name="contextParameterCollection">ContextParameterCollection to be populated with the data from the xml string</param>
        protected override void createFromXml(XElement contextParameterCollectionXml, ContextParameterCollection contextParameterCollection)
        {
            contextParameterCollection.AppName = contextParameterCollectionXml.GetString("AppName");
            contextParameterCollection.ViewName = contextParameterCollectionXml.GetString("ViewName");
            contextParameterCollection.PartitionId = contextParameterCollectionXml.GetLong("PartitionId");

			// The EntityFlowInstance element is optional. When it is missing, the property keeps
			// its current value, which is null on a new collection.
			var entityFlowInstanceXml = contextParameterCollectionXml.Element("EntityFlowInstance");
			if (entityFlowInstanceXml != null)
			{
				contextParameterCollection.EntityFlowInstance = _entityFlowInstanceLoader.CreateFromXml(entityFlowInstanceXml);
			}

            // Parameters are appended in document order to whatever the collection already holds.
            // The collection is not cleared first.
            foreach (var parameterXml in contextParameterCollectionXml.Elements("Parameter"))
            {
                contextParameterCollection.Add(_parameterLoader.CreateFromXml(parameterXml));
            }
        }

        /// <summary>
        /// Creates an xml string from a ContextParameterCollection.
        /// </summary>
        /// <param name="contextParameterCollection">ContextParameterCollection to be converted to xml.</param>
        /// <param name="contextParameterCollectionXml">Xml string created from contextParameterCollection.</param>
        protected override void createXml(ContextParameterCollection contextParameterCollection, XElement contextParameterCollectionXml)
        {
            contextParameterCollectionXml.SetValue("AppName", contextParameterCollection.AppName);
            contextParameterCollectionXml.SetValue("ViewName", contextParameterCollection.ViewName);
            // PartitionId is always written, even when it is 0, which means unbound.
            contextParameterCollectionXml.SetValue("PartitionId", contextParameterCollection.PartitionId);

			// A null flow writes no element, and createFromXml treats a missing element as no
			// flow.
			if (contextParameterCollection.EntityFlowInstance != null)
			{
				contextParameterCollectionXml.Add(_entityFlowInstanceLoader.CreateXml(contextParameterCollection.EntityFlowInstance));
			}

            // Parameters are written after the scalar values and the flow, the same order in which
            // createFromXml reads them.
            foreach (var parameter in contextParameterCollection)
            {
                contextParameterCollectionXml.Add(_parameterLoader.CreateXml(parameter));
            }
        }
    }
}
