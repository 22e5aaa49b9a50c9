/*
 * Registers the Nop block under the names Nop and Nops. It overrides only createNew, so reading
 * and writing use BlockLoader's common handling with no extra fields.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class NopLoader : BlockLoader
    {
        public static class NopXml
        {
            public const string Nop = "Nop";
            public const string Nops = "Nops";
        }

        public NopLoader() : base(NopXml.Nop, NopXml.Nops)
        {
        }

        protected override Block createNew(XElement appResourceXml)
        {
            return new Nop();
        }
    }
}
