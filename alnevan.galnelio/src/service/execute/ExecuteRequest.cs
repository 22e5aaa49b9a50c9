using System;
using alnevan.galnelio.context;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service.execute.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.service.execute
{
    /// <summary>
    /// A request to run a named command with parameters and optional context parameters.
    /// </summary>
    public class ExecuteRequest : IRequest
    {
        #region Properties

        public string Id { get; set; }

        public ContextParameterCollection ContextParameters { get; set; }

        /// <summary>
        /// Gets or sets the name of the command that is being executed.
        /// </summary>
        /// <value>
        /// The name of the command.
        /// </value>
        public string CommandName { get; set; }

        /// <summary>
        /// Gets or sets the parameters used when executing the command.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public ParameterCollection Parameters { get; set; }
        #endregion


        #region Constructors
        /// <summary>
        /// A fresh GUID gives each request a distinct id so its result can be matched.
        /// </summary>
        public ExecuteRequest()
        {
            // Assign an id by default
            this.Id = Guid.NewGuid().ToString();

            // Parameters starts as an empty ContextParameterCollection, so it is never null after
            // construction.
            this.Parameters = new ContextParameterCollection();
        }
        #endregion


        #region Methods

        /// <summary>
        /// Serializes this to it's xml format.
        /// </summary>
        /// <returns></returns>
        public string ToXml(SessionInstance session)
        {
            // The session argument is not used here; this loader takes none.
            ExecuteRequestLoader loader = new ExecuteRequestLoader();
            return loader.CreateXml(this).ToString();
        }
        #endregion
    }
}
