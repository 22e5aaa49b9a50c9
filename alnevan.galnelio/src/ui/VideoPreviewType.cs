/*
 * Lists video preview modes: Default, which is zero, and Thumbnail, which is 1.
 */
namespace alnevan.galnelio.ui
{
    public enum VideoPreviewType
    {
        Default,
        Thumbnail
    }
}
