using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class VideoPreviewSettingsLoader : LoaderBase<VideoPreviewSettings>
  {
    /// <summary>
    /// The element name comes from VideoPreviewSettingsXml, and the same name serves as both the element and
    /// the list name.
    /// </summary>
    public VideoPreviewSettingsLoader() : base(VideoPreviewSettingsXml.VideoPreviewSettings, VideoPreviewSettingsXml.VideoPreviewSettings) { }

    protected override void createFromXml(XElement appResourceXml, VideoPreviewSettings appResource)
    {
      // A missing or unrecognised PreviewType falls back to VideoPreviewType.Default.
      appResource.PreviewType = appResourceXml.GetString(VideoPreviewSettingsXml.PreviewType).Parse(VideoPreviewType.Default);
    }

    protected override void createXml(VideoPreviewSettings appResource, XElement appResourceXml)
    {
      appResourceXml.SetValue(VideoPreviewSettingsXml.PreviewType, appResource.PreviewType);
    }
  }
}
