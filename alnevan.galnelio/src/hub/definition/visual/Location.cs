/*
 * Holds a grid placement as four integers in the property collection: the starting row and column
 * and how many rows and columns the element spans. Every getter passes 1 as its default, so an
 * unconfigured location is the first cell, spanning one row and one column.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Location : Propertied
    {
        public int Row()
        {
            return Properties.IntOrDefault(Names.Row, 1).Value;
        }

        /// <summary>
        /// Each setter stores its value and returns this, so a placement can be built as new
        /// Location().Row(2).ColumnSpan(3).
        /// </summary>
        public Location Row(int row)
        {
            Properties.Int(Names.Row, row);
            return this;
        }

        public int RowSpan()
        {
            return Properties.IntOrDefault(Names.RowSpan, 1).Value;
        }

        public Location RowSpan(int rowSpan)
        {
            Properties.Int(Names.RowSpan, rowSpan);
            return this;
        }

        public int Column()
        {
            return Properties.IntOrDefault(Names.Column, 1).Value;
        }

        public Location Column(int column)
        {
            Properties.Int(Names.Column, column);
            return this;
        }

        public int ColumnSpan()
        {
            return Properties.IntOrDefault(Names.ColumnSpan, 1).Value;
        }

        public Location ColumnSpan(int columnSpan)
        {
            Properties.Int(Names.ColumnSpan, columnSpan);
            return this;
        }



        public Location()
            : base(Names.Location)
        {
        }

        public Location(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Location is the element name given to the base constructor; the other keys name the four
        /// grid values.
        /// </summary>
        private static class Names
        {
            public const string Location = "Location";
            public const string Row = "Row";
            public const string RowSpan = "RowSpan";
            public const string Column = "Column";
            public const string ColumnSpan = "ColumnSpan";
        }
    }
}
