/*
 * Reads and writes a Position directly on a parent element rather than in an element of its own.
 * It covers grid cell and span, absolute coordinates and alignments, plus margin and size through
 * MarginLoader and SizeLoader, which work on the same parent. Callers pass the element that owns
 * the position, and these values sit beside that element's other values.
 */
using System.Text;

using alnevan.galnelio.ui;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class PositionLoader
    {
        public Position CreateFromParentXml(XElement parentXml)
        {
            // Column and Row pass an explicit 0 default, while the spans and absolute coordinates
            // rely on GetInt's own default. Missing alignment text is parsed with Default passed
            // as the fallback.
            var position = new Position
            {
                AbsoluteX = parentXml.GetInt("AbsoluteX"),
                AbsoluteY = parentXml.GetInt("AbsoluteY"),
                Column = parentXml.GetInt("Column", 0),
                ColumnSpan = parentXml.GetInt("ColumnSpan"),
                Row = parentXml.GetInt("Row", 0),
                RowSpan = parentXml.GetInt("RowSpan"),
                HorizontalAlignment = EnumHelper<HorizontalAlignment>.Parse(parentXml.GetString("HorizontalAlignment"), HorizontalAlignment.Default),
                VerticalAlignment = EnumHelper<VerticalAlignment>.Parse(parentXml.GetString("VerticalAlignment"), VerticalAlignment.Default)
           
            };

            // Margin and size are read from the same parent element, not from child elements.
            var marginLoader = new MarginLoader();
            position.Margin = marginLoader.CreateFromParentXml(parentXml);

            var sizeLoader = new SizeLoader();
            position.Size = sizeLoader.CreateFromParentXml(parentXml);
            
            return position;

        }
        public void SetParentXml(XElement parentXml, Position position)
        {
            // Every integer is written with 0 as default, and each alignment as its enum name with
            // "Default" as default. This mirrors the read fallbacks, so Default alignment and zero
            // positions are paired with the same defaults on both sides.
            parentXml.SetValue("AbsoluteX", position.AbsoluteX, 0);
            parentXml.SetValue("AbsoluteY", position.AbsoluteY, 0);
            parentXml.SetValue("Column", position.Column, 0);
            parentXml.SetValue("ColumnSpan", position.ColumnSpan, 0);
            parentXml.SetValue("Row", position.Row, 0);
            parentXml.SetValue("RowSpan", position.RowSpan, 0);
            parentXml.SetValue("HorizontalAlignment", position.HorizontalAlignment.ToString(), "Default");
            parentXml.SetValue("VerticalAlignment", position.VerticalAlignment.ToString(), "Default");

            var marginLoader = new MarginLoader();
            marginLoader.SetParentXml(parentXml, position.Margin);

            var sizeLoader = new SizeLoader();
            sizeLoader.SetParentXml(parentXml, position.Size);
        }
    }
}
