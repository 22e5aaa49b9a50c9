/*
 * Describes one part of a portable view template: its key, the template type it belongs to, its
 * part type, its file content and its app. Like PortableViewTemplate, it builds on AppResourceBase
 * and names a loader type through the Loader attribute.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;

namespace alnevan.galnelio.portableview
{
	[Loader(typeof(PortableViewTemplatePartLoader))]
	public class PortableViewTemplatePart : AppResourceBase
	{
		private EntityKey _key;
		private PortableViewTemplateType _templateType;
		private TemplatePartType _partType;
		private FileItem _partData;

		private string _appName;

		public PortableViewTemplatePart()
		{
            Key = new EntityKey();
		}

		/// <summary>
		/// copyKeys defaults to false, so a one-argument call always gives the copy a new
		/// EntityKey; the source's key is reused only when copyKeys is true and that key is not
		/// null.
		/// </summary>
		public PortableViewTemplatePart(PortableViewTemplatePart part, bool copyKeys = false)
			: base(part)
		{
            this.Key = copyKeys && part.Key != null ? part.Key : new EntityKey();
            this.TemplateType = part.TemplateType;
		    this.PartType = part.PartType;
		    this.PartData = part.PartData;
		    this.AppName = part.AppName;
		}


        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public PortableViewTemplateType TemplateType
        {
            get { return _templateType; }
            set { _templateType = value; }
        }

        public TemplatePartType PartType
        {
            get { return _partType; }
            set { _partType = value; }
        }

        public FileItem PartData
        {
            get { return _partData; }
            set { _partData = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }
	}
}
