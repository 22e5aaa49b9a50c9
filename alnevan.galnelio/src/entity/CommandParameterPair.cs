namespace alnevan.galnelio.entity
{
    /// <summary>
    /// An extra name and value sent with a command.
    /// </summary>
    public class CommandParameterPair
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
