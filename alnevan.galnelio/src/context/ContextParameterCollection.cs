using System.Collections.Generic;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.context
{
    /// <summary>
    /// This class extends ParameterCollection to include AppName, ViewName, and PartitionId fields.
    /// This class is used to store the context info of the current user session, and it gets populated by the session and user objects.
    /// </summary>
    public class ContextParameterCollection : ParameterCollection
    {
        /// <summary>
        /// The current application name of the user session.
        /// </summary>
        private string _appName;

        /// <summary>
        /// The current view name of the user session.
        /// </summary>
        private string _viewName;

        /// <summary>
        /// The current partition id of the user session.
        /// </summary>
        private long _partitionId;

        /// <summary>
        /// An <see cref="EntityFlowInstance"/> instance used to execute an entity flow
        /// of the current user context.
        /// </summary>
        private EntityFlowInstance _entityFlowInstance;

        /// <summary>
        /// Application name (kahualite, etc)
        /// </summary>
        public string AppName
        {
            // HasContext treats an empty name the same as null.
            get { return _appName; }
            set { _appName = value; }
        }

        /// <summary>
        /// Name of xaml to load in for this view ("Appname/library/ViewName.xaml")
        /// </summary>
        public string ViewName
        {
            get { return _viewName; }
            set { _viewName = value; }
        }

        /// <summary>
        /// The partition this instance is currently bound to... or 0
        /// </summary>
        public long PartitionId
        {
            // A value of 0 means not bound to a partition. HasContext ignores any value of 0 or
            // below.
            get { return _partitionId; }
            set { _partitionId = value; }
        }

		/// <summary>
		/// An <see cref="EntityFlowInstance"/> instance used to execute an entity flow
		/// of the current user context.
		/// </summary>
		public EntityFlowInstance EntityFlowInstance
		{
			// Stays null unless set. The loader writes an EntityFlowInstance element only when
			// this is non-null.
			get { return _entityFlowInstance; }
			set { _entityFlowInstance = value; }
		}

        /// <summary>
        /// Returns whether or not there is context.
        /// </summary>
        public bool HasContext
        {
            // True if any one of these holds. A new collection with no parameters, null or empty
            // names, no flow and a PartitionId of 0 or below reports false. A PartitionId of 3
            // alone is enough to make it true.
            get { return Count > 0 || !string.IsNullOrEmpty(AppName) || !string.IsNullOrEmpty(ViewName) || EntityFlowInstance != null || PartitionId > 0; }
        }

        
        /// <summary>
        /// Default constructor
        /// </summary>
        public ContextParameterCollection()
        {
        }

        /// <summary>
        /// Constructs a ParameterCollection from an existing ParameterCollection. This
        /// is just a new copy of the ParameterCollection, but the type will
        /// be ContextParameterCollection.
        /// </summary>
        /// <param name="parameterCollection"></param>
        public ContextParameterCollection(ParameterCollection parameterCollection)
            : this((IEnumerable<Parameter>)parameterCollection)
        {
        }

        /// <summary>
        /// Constructs a ContextParameterCollection from an IEnumerable of Parameters. This
        /// way any type that implements IEnumerable can be used to create a context - but the
        /// new ContextParameterCollection will be the passed in type.
        /// </summary>
        /// <param name="parameters">A type implementing IEnumerable of parameters.</param>
        public ContextParameterCollection(IEnumerable<Parameter> parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Returns the app name.
        /// </summary>
        /// <returns>Application name.</returns>
        public string GetAppName()
        {
            // These Get methods return the same values as the matching properties.
            return AppName;
        }

        /// <summary>
        /// Returns the view name.
        /// </summary>
        /// <returns>View name.</returns>
        public string GetViewName()
        {
            return ViewName;
        }
 
        /// <summary>
        /// Returns the partition ID.
        /// </summary>
        /// <returns>Parition ID.</returns>
        public long GetPartitionId()
        {
            return PartitionId;
        }

        /// <summary>
        /// Returns the entity flow instance.
        /// </summary>
        /// <returns><see cref="EntityFlowInstance"/> instance.</returns>
        public EntityFlowInstance GetEntityFlowInstance()
        {
            return EntityFlowInstance;
        }
    }
}
