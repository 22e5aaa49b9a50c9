/*
 * Declares the image file kinds jpg (0) and png (1), along with name constants for image entries,
 * their app, name, type, data and reference.
 */
namespace alnevan.galnelio.ui.loader
{
    public enum ImageFileType
    {
        jpg,
        png
    }

    public static class ImageFileXml
    {
        public const string Image = "Image";
        public const string Images = "Images";
        public const string AppName = "AppName";
        public const string Name = "Name";
        public const string Type = "Type";
        public const string Data = "Data";
        public const string Ref = "Ref";
    }
}
