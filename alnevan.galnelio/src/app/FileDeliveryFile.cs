/*
 * Holds one delivered file: its name, label, MIME type and raw bytes.
 */
using System;

namespace alnevan.galnelio.app
{
    public class FileDeliveryFile
    {
        private String _mimeType;
        private byte[] _data;
        private String _label;
        private String _name;

        public String MimeType
        {
            get
            {
                return _mimeType;
            }
            set
            {
                _mimeType = value;
            }
        }

        public byte[] Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public String Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public FileDeliveryFile()
        {

        }

        /// <summary>
        /// Copies the three strings and the Data reference, so the copy and the source share one
        /// byte array. Writing to a byte through either shows in both, while assigning a new array
        /// to Data on one leaves the other alone. The source must be non-null.
        /// </summary>
        public FileDeliveryFile(FileDeliveryFile fileDeliveryFile)
        {
            Label = fileDeliveryFile.Label;
            Name = fileDeliveryFile.Name;
            MimeType = fileDeliveryFile.MimeType;
            Data = fileDeliveryFile.Data;
        }
    }
}
