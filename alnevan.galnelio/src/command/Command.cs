/*
 * Describes one command as a name, a target service type and a parameter collection. The
 * constructors chain from the most specific to the parameterless one, so every instance starts
 * with ServiceType.Domain and an empty ParameterCollection before a name is applied. Values passed
 * to AddParameter go to the collection as strings through SetParameterValue.
 */
using alnevan.galnelio.parameter;
using alnevan.galnelio.service;
using alnevan.galnelio.common;

namespace alnevan.galnelio.command
{
    public class Command
    {
        #region Constructors

        public Command()
        {
            ServiceType = ServiceType.Domain;
            Parameters = new ParameterCollection();
        }

        public Command(string commandName) : this()
        {
            CommandName = commandName;
        }

        /// <summary>
        /// The name comes from CommandHelper.GetCommandName for the feature and enum pair. Control
        /// then passes through the string constructor to the parameterless one, which runs first,
        /// so the defaults are in place before CommandName is set.
        /// </summary>
        public Command(PlatformFeature platformFeature, System.Enum featureCommand) 
            : this(CommandHelper.GetCommandName(platformFeature, featureCommand))
        {
        }

        #endregion

        #region Public Properties

        public ServiceType ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; }
        }

        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }

        public ParameterCollection Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        #endregion

        #region Public Methods

        public void AddParameter(string name, string value)
        {
            Parameters.SetParameterValue(name, value);
        }

        /// <summary>
        /// A null value is stored as an empty string instead of throwing. Any other object is
        /// stored as its ToString() text, for example 42 becomes "42".
        /// </summary>
        public void AddParameter(string name, object value)
        {
            AddParameter(name, value == null ? string.Empty : value.ToString());
        }

        #endregion

        #region Member Variables

        private ServiceType _serviceType;
        private string _commandName = null;
        private ParameterCollection _parameters;

        #endregion
    }
}
