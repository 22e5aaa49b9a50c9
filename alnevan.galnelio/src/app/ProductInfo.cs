/*
 * Describes a product as text fields, nested requirement and delivery objects, and lists of
 * images, points, languages, categories, workflows, videos and lifecycle stages. The parameterless
 * constructor fills all seven lists, Requirements and Delivery with empty instances but leaves
 * EmailDelivery, FileDelivery and every string null. The copy constructor builds a new ProductInfo
 * from another one, recreating each list and nested object, so adding or removing items in the
 * copy's collections leaves the source's collections unchanged.
 */
using System.Collections.Generic;
using alnevan.galnelio.app;

namespace alnevan.galnelio.app  {
	public class ProductInfo
	{
		/// <summary>
		/// Text properties have no validation and default to null; the copy constructor shares the
		/// string references, which is enough because .NET strings cannot be changed in place.
		/// </summary>
		private string _label;
		private string _description;
		private string _longLabel;
		private string _longDescription;
		private string _tieredProductDescription;
		private string _marquee1;
		private string _marquee2;
		private string _marquee3;
		private string _pointFooter;
		private ProductRequirements _requirements;
		private List<ProductImage> _images;
		private List<ProductPoint> _points;
		private List<ProductLanguage> _languages;
		private List<ProductCategory> _categories;
        private List<LifecycleStage> _lifecycleStages;
        /// <summary>
        /// Delivery, DeliveryType, EmailDelivery, FileDelivery and IsFileDeliveryOnly are
        /// independent settable values; nothing in this class keeps them consistent with one
        /// another.
        /// </summary>
        private Delivery _delivery;
	    private ProductDeliveryType _deliveryType;
        private EmailDelivery _emailDelivery;
        private FileDelivery _fileDelivery;
        private bool _isFileDeliveryOnly;
	    private List<ProductWorkflow> _workflows;
		private List<ProductVideo> _videos;

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public string LongLabel
		{
			get { return _longLabel; }
			set { _longLabel = value; }
		}
		
		public string LongDescription
		{
			get { return _longDescription; }
			set { _longDescription = value; }
		}

        public string TieredProductDescription
        {
            get { return _tieredProductDescription; }
            set { _tieredProductDescription = value; }
        }

		public string Marquee1
		{
			get { return _marquee1; }
			set { _marquee1 = value; }
		}

		public string Marquee2
		{
			get { return _marquee2; }
			set { _marquee2 = value; }
		}

		public string Marquee3
		{
			get { return _marquee3; }
			set { _marquee3 = value; }
		}

		public string PointFooter
		{
			get { return _pointFooter; }
			set { _pointFooter = value; }
		}

		public ProductRequirements Requirements
		{
			get { return _requirements; }
			set { _requirements = value; }
		}

        public List<ProductImage> Images
        {
            get { return _images; }
            set { _images = value; }
        }

        public List<ProductPoint> Points
        {
            get { return _points; }
            set { _points = value; }
        }

		public List<ProductLanguage> Languages
		{
            get { return _languages; }
            set { _languages = value; }
		}

        public List<ProductCategory> Categories
        {
            get { return _categories; }
            set { _categories = value; }
        }

        public List<LifecycleStage> LifecycleStages
        {
            get { return _lifecycleStages; }
            set { _lifecycleStages = value; }
        }

        public Delivery Delivery
        {
            get { return _delivery; }
            set { _delivery = value; }
        }

        public ProductDeliveryType DeliveryType
	    {
            get { return _deliveryType; }
            set { _deliveryType = value; }
	    }

        public EmailDelivery EmailDelivery
	    {
            get { return _emailDelivery; }
            set { _emailDelivery = value; }
	    }

        public FileDelivery FileDelivery
	    {
            get { return _fileDelivery; }
            set { _fileDelivery = value; }
	    }

        public bool IsFileDeliveryOnly
        {
            get { return _isFileDeliveryOnly; }
            set { _isFileDeliveryOnly = value; }
        }

        public List<ProductWorkflow> Workflows
        {
            get { return _workflows; }
            set { _workflows = value; }
        }

        public List<ProductVideo> Videos
        {
            get { return _videos; }
            set { _videos = value; }
        }

        /// <summary>
        /// Only the lists, Requirements and Delivery are created here, so code reading
        /// EmailDelivery or FileDelivery on a new instance must handle null; DeliveryType keeps its
        /// type's default value.
        /// </summary>
        public ProductInfo() 
		{ 
			Images = new List<ProductImage>();
			Points = new List<ProductPoint>();
			Languages = new List<ProductLanguage>();
			Categories = new List<ProductCategory>();
		    Requirements = new ProductRequirements();
		    Delivery = new Delivery();
            Workflows = new List<ProductWorkflow>();
            Videos = new List<ProductVideo>();
		    LifecycleStages = new List<LifecycleStage>();
		}

        /// <summary>
        /// Copies productInfo field by field; a null argument throws NullReferenceException on the
        /// first property read. Lists are rebuilt rather than shared, so the copy can be edited
        /// without changing the source's lists.
        /// </summary>
        public ProductInfo(ProductInfo productInfo)
        {
            Label = productInfo.Label;
            Description = productInfo.Description;
            LongLabel = productInfo.LongLabel;
            LongDescription = productInfo.LongDescription;
            TieredProductDescription = productInfo.TieredProductDescription;
            Marquee1 = productInfo.Marquee1;
            Marquee2 = productInfo.Marquee2;
            Marquee3 = productInfo.Marquee3;
            PointFooter = productInfo.PointFooter;
            DeliveryType = productInfo.DeliveryType;
            IsFileDeliveryOnly = productInfo.IsFileDeliveryOnly;
            // Delivery is copied without a null check, while EmailDelivery and FileDelivery below
            // stay null in the copy whenever the source has none.
            Delivery = new Delivery(productInfo.Delivery);
            if (productInfo.EmailDelivery != null)
                EmailDelivery = new EmailDelivery(productInfo.EmailDelivery);
            if (productInfo.FileDelivery != null)
                FileDelivery = new FileDelivery(productInfo.FileDelivery);

            // Each list follows the same pattern: start empty, then add a copy of every source
            // item made by the item type's copy constructor. A null source list yields an empty
            // list, not null; for example, a source with Languages null and three Points gives a
            // copy with zero languages and three new ProductPoint objects.
            Languages = new List<ProductLanguage>();
            if (productInfo.Languages != null)
                foreach (ProductLanguage lang in productInfo.Languages)
                    Languages.Add(new ProductLanguage(lang));

            Points = new List<ProductPoint>();
            if (productInfo.Points != null)
                foreach (ProductPoint point in productInfo.Points)
                    Points.Add(new ProductPoint(point));

            Images = new List<ProductImage>();
            if (productInfo.Images != null)
                foreach (ProductImage image in productInfo.Images)
                    Images.Add(new ProductImage(image));

            Categories = new List<ProductCategory>();
            if (productInfo.Categories != null)
                foreach (ProductCategory category in productInfo.Categories)
                    Categories.Add(new ProductCategory(category));

            // Requirements is never null after copying: a missing source value is replaced by a
            // default ProductRequirements with empty lists.
            if (productInfo.Requirements != null)
                Requirements = new ProductRequirements(productInfo.Requirements);
            else
                Requirements = new ProductRequirements();

            Workflows = new List<ProductWorkflow>();
            if (productInfo.Workflows != null)
                foreach (ProductWorkflow wf in productInfo.Workflows)
                    Workflows.Add(new ProductWorkflow(wf));

            Videos = new List<ProductVideo>();
            if (productInfo.Videos != null)
                foreach (ProductVideo video in productInfo.Videos)
                    Videos.Add(new ProductVideo(video));

            // Unlike the other lists, stages are added as they are instead of through a copy
            // constructor, so the new list holds the same items as the source list.
            LifecycleStages = new List<LifecycleStage>();
            if (productInfo.LifecycleStages != null)
                foreach (LifecycleStage ls in productInfo.LifecycleStages)
                    LifecycleStages.Add(ls);
        }
    }
}
