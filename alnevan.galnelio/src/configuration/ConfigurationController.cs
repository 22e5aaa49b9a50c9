/*
 * A configuration controller that holds a read-only WCF ChannelFactory typed to
 * IConfigurationService, the factory through which IConfigurationService channels can be created.
 */
using System.ServiceModel;

namespace alnevan.galnelio.configuration
{
    public class ConfigurationController
    {
        #region Data Members
        //ChannelFactory to create a ConfigurationService
        private readonly ChannelFactory<IConfigurationService> _channelFactory;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ConfigurationController()
        {
        }
        #endregion        
    }
}
