namespace alnevan.galnelio.blockscript
{
    /// <summary>
    /// A reference to a block script that a view imports.
    /// </summary>
    public class BlockScriptImport
    {
        public string Ref { get; set; }
    }
}
