using System.Text;

namespace alnevan.galnelio.utility
{
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Appends two spaces per level and returns the builder.
        /// </summary>
        public static StringBuilder Indent(this StringBuilder builder, int level)
        {
            return builder.Append(' ', level > 0 ? level * 2 : 0);
        }
    }
}
