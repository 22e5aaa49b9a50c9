/*
 * Carries one report image's settings: its type, the variable, data source and select path it may
 * draw from, raw image bytes, and height and width. The Loader attribute ties the type to
 * ReportImageLoader, and the copy constructor duplicates an existing image's fields.
 */
using System;
using alnevan.galnelio.loader;
using alnevan.galnelio.report.loader;
using alnevan.galnelio.report.enums;

namespace alnevan.galnelio.report
{
    [Loader(typeof(ReportImageLoader))]
    public class ReportImage 
    {
        private ReportImageType _type;        
        private String _variableName;
        private String _dataSourceName;
        private String _selectPath;
        private Byte[] _imageData;
        private int _height;
        private int _width;

        public ReportImageType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public String VariableName
        {
            get { return _variableName; }
            set { _variableName = value; }
        }

        public String DataSourceName
        {
            get { return _dataSourceName; }
            set { _dataSourceName = value; }
        }

        public String SelectPath
        {
            get { return _selectPath; }
            set { _selectPath = value; }
        }

        public Byte[] ImageData
        {
            get { return _imageData; }
            set { _imageData = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }        

		public ReportImage() { }

        /// <summary>
        /// Copies every field; a null source throws NullReferenceException on the first read.
        /// </summary>
        public ReportImage(ReportImage reportImage)
        {            
            this.Type = reportImage.Type;
            this.DataSourceName = reportImage.DataSourceName;
            this.SelectPath = reportImage.SelectPath;

            // The byte array is shared by reference, not cloned, so changing its bytes changes
            // both images; a null array leaves ImageData null, the same as its default.
            if (reportImage.ImageData != null)
            {
                this.ImageData = reportImage.ImageData;
            }

            this.VariableName = reportImage.VariableName;
            this.Height = reportImage.Height;
            this.Width = reportImage.Width;
        }        
    }
}
