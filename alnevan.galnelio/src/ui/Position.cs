/*
 * Places a UI element using absolute X and Y, a grid row and column with spans, horizontal and
 * vertical alignment, a Margin and a Size. Both constructors produce a non-null Margin and Size.
 * The copy constructor copies the integers and alignments and rebuilds Margin and Size through
 * their own copy constructors.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    [DataContract]
    public class Position
    {
        /// <summary>
        /// Margin and Size start as default instances, so callers can set their members without a
        /// null check. The integers start at 0 and the alignments at their enum defaults.
        /// </summary>
        public Position()
        {
            this.Margin = new Margin();
            this.Size = new Size();
        }

        public Position(Position position)
        {
            AbsoluteX = position.AbsoluteX;
            AbsoluteY = position.AbsoluteY;
            Column = position.Column;
            ColumnSpan = position.ColumnSpan;
            Row = position.Row;
            RowSpan = position.RowSpan;
            HorizontalAlignment = position.HorizontalAlignment;
            VerticalAlignment = position.VerticalAlignment;
            // A null Margin or Size on the source is replaced by a new default instance, so the
            // copy never holds null there even when the source does.
            if (position.Margin != null)
            {
                Margin = new Margin(position.Margin);
            }
            else
            {
                Margin = new Margin();
            }
            if (position.Size != null)
            {
                Size = new Size(position.Size);
            }
            else
            {
                Size = new Size();
            }
        }

        private int _absoluteX = 0;

        [DataMember]
        public int AbsoluteX
        {
            get
            {
                return _absoluteX;
            }
            set
            {
                _absoluteX = value;
            }
        }

        private int _absoluteY = 0;

        [DataMember]
        public int AbsoluteY
        {
            get
            {
                return _absoluteY;
            }
            set
            {
                _absoluteY = value;
            }
        }

        private int _column = 0;

        [DataMember]
        public int Column
        {
            get
            {
                return _column;
            }
            set
            {
                _column = value;
            }
        }

        /// <summary>
        /// Starts at 0, like RowSpan, and no minimum is enforced, so a span of 0 is kept as it is.
        /// </summary>
        private int _columnSpan = 0;

        [DataMember]
        public int ColumnSpan
        {
            get
            {
                return _columnSpan;
            }
            set
            {
                _columnSpan = value;
            }
        }

        /// <summary>
        /// This setter accepts null; only the constructors ensure a value, and Size below behaves
        /// the same way.
        /// </summary>
        private Margin _margin = null;

        [DataMember]
        public Margin Margin
        {
            get
            {
                return _margin;
            }
            set
            {
                _margin = value;
            }
        }

        private int _row = 0;

        [DataMember]
        public int Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
            }
        }

        private int _rowSpan = 0;

        [DataMember]
        public int RowSpan
        {
            get
            {
                return _rowSpan;
            }
            set
            {
                _rowSpan = value;
            }
        }

        private HorizontalAlignment _horizontalAlignment;

        [DataMember]
        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                return _horizontalAlignment;
            }
            set
            {
                _horizontalAlignment = value;
            }
        }

        private VerticalAlignment _verticalAlignment;

        [DataMember]
        public VerticalAlignment VerticalAlignment
        {
            get
            {
                return _verticalAlignment;
            }
            set
            {
                _verticalAlignment = value;
            }
        }

        private Size _size = null;

        [DataMember]
        public Size Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }
    }
}
