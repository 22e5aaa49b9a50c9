/*
 * Describes one entity attribute that a portable view can use: its relative and absolute token,
 * its data type in both enum and string form, the owning entity definition and a nesting Level.
 * Besides plain properties and a copy constructor, two read-only properties put one tab per Level
 * in front of Path and RelativeAttributeToken through a private helper, so callers can show
 * attributes as an indented tree.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.portableview
{
    public class PortableViewEntityAttributeToken
    {
        //Private Fields
        private string _appName;
        private string _portableViewName;
        private string _path;
        private string _relativeAttributeToken;
        private string _absoluteAttributeToken;
        private string _description;
        /// <summary>
        /// DataType and DataTypeString are stored separately and nothing here keeps them in step,
        /// so a caller that sets one must also set the other.
        /// </summary>
        private EntityAttributeDataType _dataType;
        private string _dataTypeString;
        private string _entityDefName;
        private string _entityDefLabel;
        /// <summary>
        /// Nesting depth; inside this class it only drives the indentation that addIndents
        /// produces.
        /// </summary>
        private int _level;

        public PortableViewEntityAttributeToken()
        { }

        // Copy constructor
        public PortableViewEntityAttributeToken(PortableViewEntityAttributeToken token)
        {
            // Copies all eleven properties one by one; a null source throws NullReferenceException
            // on this first read.
            this.AppName = token.AppName;
            this.PortableViewName = token.PortableViewName;
            this.RelativeAttributeToken = token.RelativeAttributeToken;
            this.AbsoluteAttributeToken = token.AbsoluteAttributeToken;
            this.Description = token.Description;
            this.DataType = token.DataType;
            this.DataTypeString = token.DataTypeString;
            this.Path = token.Path;
            this.Level = token.Level;
            this.EntityDefName = token.EntityDefName;
            this.EntityDefLabel = token.EntityDefLabel;
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public string RelativeAttributeToken
        {
            get { return _relativeAttributeToken; }
            set { _relativeAttributeToken = value; }
        }

        public string AbsoluteAttributeToken
        {
            get { return _absoluteAttributeToken; }
            set { _absoluteAttributeToken = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public string DataTypeString
        {
            get { return _dataTypeString; }
            set { _dataTypeString = value; }
        }

        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        public string EntityDefLabel
        {
            get { return _entityDefLabel; }
            set { _entityDefLabel = value; }
        }

        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public string RelativeAttributeTokenFormatted
        {
            // Computed on every read, so a change to Level or RelativeAttributeToken shows at
            // once; with Level 2 and token "Name" the result is two tab characters followed by
            // "Name".
            get { return string.Format("{0}{1}", addIndents(), RelativeAttributeToken); }
        }

        public string PathFormatted
        {
            get { return string.Format("{0}{1}", addIndents(), Path); }
        }

        /// <summary>
        /// Appends one tab per unit of Level; Level 0 or any negative value skips the loop and
        /// yields an empty string, so both formatted properties then equal the raw values.
        /// </summary>
        private string addIndents()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < this.Level; i++)
            {
                sb.Append("\t");
            }
            return sb.ToString();
        }
    }
}
