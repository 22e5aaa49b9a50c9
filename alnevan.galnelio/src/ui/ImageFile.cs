/*
 * Describes an image resource by app name, name, image type, a Data string and a resource URI, and
 * is tied to ImageFileLoader by its Loader attribute. It declares no base class. The copy
 * constructor assigns all five values directly; the strings are immutable, so the copy cannot
 * change the source through them.
 */
using alnevan.galnelio.loader;

namespace alnevan.galnelio.ui
{
  [Loader(typeof(loader.ImageFileLoader))]
  public class ImageFile
  {
    private string _appName;

    private string _name;

    private loader.ImageFileType _imageType;

    private string _data;

    private string _resourceUri;

    public string AppName
    {
      get { return _appName; }
      set { _appName = value; }
    }

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public loader.ImageFileType ImageType
    {
      get { return _imageType; }
      set { _imageType = value; }
    }

    public string Data
    {
      get { return _data; }
      set { _data = value; }
    }

    public string ResourceUri
    {
      get { return _resourceUri; }
      set { _resourceUri = value; }
    }

    public ImageFile()
    {
    }

    public ImageFile(ImageFile imageFile)
    {
      AppName = imageFile.AppName;
      Name = imageFile.Name;
      ImageType = imageFile.ImageType;
      Data = imageFile.Data;
      ResourceUri = imageFile.ResourceUri;
    }
  }
}
