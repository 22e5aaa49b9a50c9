using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Width and height of an element, kept as text so values such as "Auto" or "*" pass through.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class Size
    {
        public Size()
        {
        }

        public Size(Size size)
        {
            Width = size.Width;
            Height = size.Height;
        }

        [DataMember]
        public string Width { get; set; }

        [DataMember]
        public string Height { get; set; }
    }
}
