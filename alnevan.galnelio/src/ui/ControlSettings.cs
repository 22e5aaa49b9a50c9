namespace alnevan.galnelio.ui
{
    /// <summary>
    /// The base control behavior settings class. All settings for control behaviors should derive from this class.
    /// </summary>
    public abstract class ControlSettings
    {
        /// <summary>
        /// Initializes a new instance of a <see cref="ControlSettings"/>.
        /// </summary>
        protected ControlSettings()
        {
        }
    }
}
