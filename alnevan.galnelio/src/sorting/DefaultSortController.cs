/*
 * Saves and loads a default sort configuration for an application name and partition id by sending
 * DefaultSort feature commands through a CommandController built from this controller's settings
 * and state. Saving turns the configuration's properties into an XML string parameter, and loading
 * reads the DefaultSortConfiguration element of the result XML back into a property collection.
 * Both methods hand their outcome to the base class result processing from inside the command
 * callback.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.property;
using System.Xml.Linq;
using alnevan.galnelio.service.execute;

namespace alnevan.galnelio.sorting
{
    public   class DefaultSortController : ControllerBase
    {
        public class Names
        {
            /// <summary>
            /// Element name that the get path reads from the result XML; if no such element is
            /// present, Element returns null and that null goes to the PropertyCollection
            /// constructor.
            /// </summary>
            public const string DefaultSortConfiguration = "DefaultSortConfiguration";
        }
        public DefaultSortController(ControllerSettings settings, ControllerState controllerState)
            : base(settings, controllerState)
        { }

        #region Save Default Sort Configuration
        /// <summary>
        /// Save Default Sort Configurations 
        /// </summary>
        public void SaveSortConfiguration(string appName,long partitionId,DefaultSortConfiguration sortConfiguration, ResultHandler handler) 
        {
            var command = new Command(PlatformFeature.DefaultSort, DefaultSortCommand.SaveConfiguration);
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);
            // The configuration is sent as the text form of the XML built from its properties, not
            // as a structured parameter.
            XElement sortConfigurationXml = sortConfiguration.Properties.CreateXml();
            command.AddParameter("DefaultSortConfiguration", sortConfigurationXml.ToString());
            // A new CommandController is created for each call and shares this controller's
            // settings and state.
            var controller = new CommandController(this.Settings, this.State);
            controller.ExecuteCommand(command, execute => {
                processResult(execute, handler);
            });
        }
        #endregion -- Save Default Sort Configuration
        #region GetDefaultSortConfiguration
        /// <summary>
        /// Gets Default Sort Configurations
        /// </summary>
        public void GetDefaultSortConfiguration(string appName,long partitionId ,DataResultHandler<DefaultSortConfiguration> handler) {
            var command = new Command(PlatformFeature.DefaultSort, DefaultSortCommand.GetConfiguration);
            command.AddParameter("AppName", appName);
            command.AddParameter("PartitionId", partitionId);
            var controller = new CommandController(this.Settings,this.State);
            controller.ExecuteCommand(command, execute =>
            {
                // The result wraps the execute outcome first, so errors reach the handler even
                // when no configuration is parsed.
                var dataResult = new DataResult<DefaultSortConfiguration>(execute);
                
                    // On failure Result is left unset, and the handler is still called below.
                    if (execute.CompletedWithoutErrors)
                    {
                        // Only the DefaultSortConfiguration child of the result XML is read,
                        // wrapped in a property collection and turned back into a configuration
                        // object.
                        PropertyCollection sortConfigurationProperties = new PropertyCollection(execute.ResultXml.Element(Names.DefaultSortConfiguration), string.Empty);
                        dataResult.Result = new DefaultSortConfiguration(sortConfigurationProperties);
                    }
                // This runs after both branches, so the handler is called whether or not parsing
                // took place.
                processDataResult(dataResult, handler);
           });
        }
        #endregion -- get GetDefaultSortConfiguration 
    }
}
