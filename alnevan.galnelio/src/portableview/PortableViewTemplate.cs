/*
 * Describes a template that renders a portable view: its key, label, template type, file content
 * and the portable view and app it belongs to. It builds on AppResourceBase, whose copy
 * constructor runs before this class's own copying, and the Loader attribute ties the class to
 * PortableViewTemplateLoader. When copying, the caller chooses whether the copy keeps the source's
 * key or gets a new one.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;

namespace alnevan.galnelio.portableview
{
    [Loader(typeof(PortableViewTemplateLoader))]
    public class PortableViewTemplate : AppResourceBase
    {
        /// <summary>
        /// Two pairs of public string constants, each pair made of a Label_ name and a bracketed
        /// placeholder; none of them is read inside this class.
        /// </summary>
        public const string LabelDefaultReport = "Label_DefaultReport";
        public const string DefaultReportLabel = "[DefaultReportLabel]";
        public const string LabelInheritTemplate = "Label_Inherit";
        public const string InheritTemplateLabel = "[InheritLabel]";

        private EntityKey _key;
        private string _label;
        private PortableViewTemplateType _templateType;
        private FileItem _templateData;

        private string _portableViewName;
        private string _portableViewLabel;

        private string _appName;

        public PortableViewTemplate()
        {
            // Each instance made this way starts with a new EntityKey, so Key is non-null until a
            // caller sets it otherwise.
            Key = new EntityKey();
        }

        /// <summary>
        /// The key carries over only when copyKeys is set and the source key is not null;
        /// otherwise a fresh key is made. TemplateData is the same FileItem as the source's.
        /// </summary>
        public PortableViewTemplate(PortableViewTemplate template, bool copyKeys)
            : base(template)
        {
            // base(template) runs before this body, so inherited members are set before the
            // template's own fields are filled; a null template throws NullReferenceException here
            // at the latest.
            this.Key = copyKeys && template.Key != null ? template.Key : new EntityKey();
            this.Label = template.Label;
            this.TemplateType = template.TemplateType;
            this.TemplateData = template.TemplateData;
            this.PortableViewName = template.PortableViewName;
            this.PortableViewLabel = template.PortableViewLabel;
            this.AppName = template.AppName;
        }


        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public PortableViewTemplateType TemplateType
        {
            get { return _templateType; }
            set { _templateType = value; }
        }

        public FileItem TemplateData
        {
            get { return _templateData; }
            set { _templateData = value; }
        }

        public string PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public string PortableViewLabel
        {
            get { return _portableViewLabel; }
            set { _portableViewLabel = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }
    }
}
