/*
 * Holds name constants for a control's position: absolute coordinates, grid row and column with
 * spans, and alignments.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class PositionXml
    {
        public const string AbsoluteX = "AbsoluteX";
        public const string AbsoluteY = "AbsoluteY";
        public const string Column = "Column";
        public const string ColumnSpan = "ColumnSpan";
        public const string Row = "Row";
        public const string RowSpan = "RowSpan";
        /// <summary>
        /// Differs from the text of ControlXml.AlignmentHorizontal, so the two names never match
        /// each other.
        /// </summary>
        public const string HorizontalAlignment = "HorizontalAlignment";
        public const string VerticalAlignment = "VerticalAlignment";
        public const string Position = "Position";
    }
}
