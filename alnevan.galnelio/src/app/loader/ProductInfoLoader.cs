/*
 * Converts a ProductInfo to and from XML for the LoaderBase machinery: createFromXml fills a
 * ProductInfo it is given from named child elements, and createXml appends the matching children
 * to an element it is given. Scalar values go through the GetString, GetEnum, GetBool and SetValue
 * helpers, and image and file bytes travel as Base64 text. Each repeated item becomes one child of
 * a wrapper element. The Delivery and Requirements subtrees are handed to a new DeliveryLoader or
 * ProductRequirementsLoader built with the same Session. Children are looked up by name, so the
 * order createXml writes sections in need not match the order createFromXml reads them.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.store.product;

namespace alnevan.galnelio.app.loader
{

    public class ProductInfoLoader : LoaderBase<ProductInfo>
    {        
        /// <summary>
        /// Session is what both methods later pass to the nested DeliveryLoader and
        /// ProductRequirementsLoader they create.
        /// </summary>
        public ProductInfoLoader(SessionInstance session) : base("ProductInfo", "ProductInfos", session)
        {
            Session = session;
        }

        /// <summary>
        /// Fills productInfo in place and returns nothing. Each optional section is read only when
        /// its wrapper element exists, so an absent section leaves that property or list as it
        /// already was on the object. List properties are only appended to with Add, never
        /// assigned, so every list touched here must already be non-null on the object passed in,
        /// and any items it already holds are kept in front of the parsed ones.
        /// </summary>
        protected override void createFromXml(XElement productInfoXml, ProductInfo productInfo)
        {
            productInfo.Label = productInfoXml.GetString("Label");
            productInfo.Description = productInfoXml.GetString("Description");
            productInfo.LongLabel = productInfoXml.GetString("LongLabel");
            productInfo.LongDescription = productInfoXml.GetString("LongDescription");
            productInfo.TieredProductDescription = productInfoXml.GetString("TieredProductDescription");
            productInfo.Marquee1 = productInfoXml.GetString("Marquee1");
            productInfo.Marquee2 = productInfoXml.GetString("Marquee2");
            productInfo.Marquee3 = productInfoXml.GetString("Marquee3");
            // ProductDeliveryType.Default is the fallback handed to GetEnum; createXml writes the
            // enum through ToString, so the same member name is what comes back here.
            productInfo.DeliveryType = productInfoXml.GetEnum("DeliveryType", ProductDeliveryType.Default);
            productInfo.IsFileDeliveryOnly = productInfoXml.GetBool("IsFileDeliveryOnly");
            // Delivery is the first nested subtree; without a Delivery element the property keeps
            // its prior value.
            XElement deliveryXml = productInfoXml.Element("Delivery");
            if (deliveryXml != null)
            {
                // The nested loader gets this loader's Session, the same one createXml uses when
                // writing Delivery back out.
                productInfo.Delivery = new DeliveryLoader(Session).CreateFromXml(deliveryXml);
            }

            var emailDelivery = productInfoXml.Element("EmailDelivery");
            if (emailDelivery != null)
            {
                string emailSubject = emailDelivery.GetString("Subject");
                string emailBody = emailDelivery.GetString("Body");
                // EmailDelivery is replaced by a new object carrying only Subject and Body, both
                // read from inside the EmailDelivery element.
                productInfo.EmailDelivery = new EmailDelivery()
                {
                    Subject = emailSubject,
                    Body = emailBody
                };
            }

            var imagesXml = productInfoXml.Element("Images");
            if (imagesXml != null)
            {
                foreach (var imageXml in imagesXml.Elements("Image"))
                {
                    // Each Image child becomes one ProductImage; ShowCase is the fallback given to
                    // GetEnum for its ImageType.
                    var productImage = new ProductImage()
                    {
                        ImageType =
                            imageXml.GetEnum<ProductImageType>("ImageType", ProductImageType.ShowCase)
                    };
                    string imageDataString = imageXml.GetString("ImageData");
                    // Empty or missing ImageData gives a zero-length array, never null, so
                    // ImageData is always assigned. createXml writes null image data as empty
                    // text, so such an image reads back with an empty array rather than null.
                    byte[] imageData = new byte[] {};
                    if (!string.IsNullOrEmpty(imageDataString))
                    {
                        // FromBase64String throws FormatException on text that is not valid
                        // Base64, which ends the whole parse part-way; for example "AQID" decodes
                        // to the three bytes 1, 2 and 3.
                        imageData = System.Convert.FromBase64String(imageDataString);
                    }
                    productImage.ImageData = imageData;
                    productInfo.Images.Add(productImage);
                }
            }

            var fileDeliveryXml = productInfoXml.Element("FileDelivery");
            if (fileDeliveryXml != null)
            {
                string instructions = fileDeliveryXml.GetString("Instructions");
                // FileDelivery is created holding only Instructions; the Files and Links loops
                // below Add to its own lists, so a new FileDelivery must already have both lists.
                productInfo.FileDelivery = new FileDelivery()
                {
                    Instructions = instructions
                };

                XElement filesXml = fileDeliveryXml.Element("Files");
                if (filesXml != null)
                {
                    foreach (var fileXml in filesXml.Elements("File"))
                    {
                        var fileDeliveryFile = new FileDeliveryFile();
                        string data = fileXml.GetString("Data");
                        // Unlike images, a file with empty or missing Data gets no assignment, so
                        // Data keeps whatever a new FileDeliveryFile starts with.
                        if (!string.IsNullOrEmpty(data))
                        {
                            fileDeliveryFile.Data = System.Convert.FromBase64String(data);
                        }

                        fileDeliveryFile.Label = fileXml.GetString("Label");
                        fileDeliveryFile.MimeType = fileXml.GetString("MimeType");
                        fileDeliveryFile.Name = fileXml.GetString("Name");
                        productInfo.FileDelivery.Files.Add(fileDeliveryFile);
                    }
                }

                var linksXml = fileDeliveryXml.Element("Links");
                if (linksXml != null)
                {
                    foreach (var linkXml in linksXml.Elements("Link"))
                    {
                        var fileDeliveryLink = new FileDeliveryLink();
                        fileDeliveryLink.Label = linkXml.GetString("Label");
                        fileDeliveryLink.Url = linkXml.GetString("Url");
                        productInfo.FileDelivery.Links.Add(fileDeliveryLink);
                    }
                }
            }

            //Points
            var pointsXml = productInfoXml.Element("Points");
            if (pointsXml != null)
            {
                // The footer sits inside the Points wrapper, not on the product element, and is
                // read only when that wrapper exists.
                productInfo.PointFooter = pointsXml.GetString("Footer");
                foreach (var pointXml in pointsXml.Elements("Point"))
                {
                    var point = new ProductPoint()
                    {
                        Title = pointXml.GetString("Title"),
                        Description = pointXml.GetString("Description")
                    };
                    productInfo.Points.Add(point);
                }
            }

            //Languages
            var languagesXml = productInfoXml.Element("Languages");
            if (languagesXml != null)
            {
                foreach (var languageXml in languagesXml.Elements("Language"))
                {
                    var language = new ProductLanguage()
                    {
                        CultureCode = languageXml.GetString("CultureCode"),
                        Name = languageXml.GetString("Name")
                    };
                    productInfo.Languages.Add(language);
                }
            }

            var categoriesXml = productInfoXml.Element("Categories");
            if (categoriesXml != null)
            {
                foreach (var categoryXml in categoriesXml.Elements("Category"))
                {
                    var category = new ProductCategory()
                    {
                        Name = categoryXml.GetString("Name")
                    };
                    productInfo.Categories.Add(category);
                }
            }

            //Requirements
            var requirementsXml = productInfoXml.Element("Requirements");
            if (requirementsXml != null)
            {
                // Requirements are parsed by ProductRequirementsLoader, whose base is given the
                // name "Requirements", the same name looked up here; the result replaces the
                // property.
                productInfo.Requirements = new ProductRequirementsLoader(Session).CreateFromXml(requirementsXml);
            }


            //Workflows
            var workflowsXml = productInfoXml.Element("Workflows");
            if (workflowsXml != null)
            {
                foreach (var workflowXml in workflowsXml.Elements("Workflow"))
                {
                    var workflow = new ProductWorkflow();
                    workflow.Name = workflowXml.GetString("Name");
                    workflow.Label = workflowXml.GetString("Label");
                    workflow.Description = workflowXml.GetString("Description");
                    productInfo.Workflows.Add(workflow);
                }
            }

            //Videos
            var videosXml = productInfoXml.Element("Videos");
            if (videosXml != null)
            {
                foreach (var videoXml in videosXml.Elements("Video"))
                {
                    var video = new ProductVideo();
                    video.Title = videoXml.GetString("Title");
                    video.Description = videoXml.GetString("Description");
                    video.Url = videoXml.GetString("Url");
                    video.Type = videoXml.GetString("Type");
                    productInfo.Videos.Add(video);
                }
            }

            //LifecycleStages
            var lifecycleStagesXml = productInfoXml.Element("LifecycleStages");
            if (lifecycleStagesXml != null)
            {
                foreach (var lifecycleStageXml in lifecycleStagesXml.Elements("LifecycleStage"))
                {
                    // The stage name is taken from a Name attribute, not a child element. A
                    // LifecycleStage element without that attribute makes Attribute return null,
                    // and the .Value access then throws NullReferenceException.
                    productInfo.LifecycleStages.Add(EnumHelper<LifecycleStage>.Parse(lifecycleStageXml.Attribute("Name").Value));
                }
            }
        }

        /// <summary>
        /// Appends children to productInfoXml for each populated part of productInfo. Null sections
        /// and lists are skipped, except Points, which is always written. Workflows and Videos are
        /// skipped when empty too, while Images, Languages, Categories and LifecycleStages produce
        /// an empty wrapper when their list is empty but non-null.
        /// </summary>
        protected override void createXml(ProductInfo productInfo, XElement productInfoXml)
        {
            productInfoXml.SetValue("Label", productInfo.Label);
            productInfoXml.SetValue("Description", productInfo.Description);
            productInfoXml.SetValue("LongLabel", productInfo.LongLabel);
            productInfoXml.SetValue("LongDescription", productInfo.LongDescription);
            productInfoXml.SetValue("TieredProductDescription", productInfo.TieredProductDescription);
            productInfoXml.SetValue("Marquee1", productInfo.Marquee1);
            productInfoXml.SetValue("Marquee2", productInfo.Marquee2);
            productInfoXml.SetValue("Marquee3", productInfo.Marquee3);
            // Writing the enum name through ToString lets GetEnum in createFromXml map it back to
            // the same member.
            productInfoXml.SetValue("DeliveryType", productInfo.DeliveryType.ToString());
            productInfoXml.SetValue("IsFileDeliveryOnly", productInfo.IsFileDeliveryOnly, false);

            if (productInfo.Delivery != null)
            {
                // The element DeliveryLoader returns is added unchanged; createFromXml finds it
                // again by the name Delivery.
                productInfoXml.Add(new DeliveryLoader(Session).CreateXml(productInfo.Delivery));
            }

            if (productInfo.EmailDelivery != null)
            {
                var emailDeliveryXml = new XElement("EmailDelivery");
                emailDeliveryXml.SetValue("Subject", productInfo.EmailDelivery.Subject);
                emailDeliveryXml.SetValue("Body", productInfo.EmailDelivery.Body);
                productInfoXml.Add(emailDeliveryXml);
            }

            if (productInfo.FileDelivery != null)
            {
                var fileDeliveryXml = new XElement("FileDelivery");
                fileDeliveryXml.SetValue("Instructions", productInfo.FileDelivery.Instructions);

                // Files and Links each become a child of FileDelivery only when their list is
                // non-null, which is where createFromXml looks for them.
                if (productInfo.FileDelivery.Files != null)
                {
                    var fileDeliveryFilesXml = new XElement("Files");
                    foreach (var file in productInfo.FileDelivery.Files)
                    {
                        var fileXml = new XElement("File");
                        // Null file data is written as empty text; on reading, empty Data leaves
                        // the file's Data unassigned.
                        string data = string.Empty;
                        if (file.Data != null)
                        {
                            data = System.Convert.ToBase64String(file.Data);
                        }
                        fileXml.SetValue("Data", data);
                        fileXml.SetValue("Label", file.Label);
                        fileXml.SetValue("MimeType", file.MimeType);
                        fileXml.SetValue("Name", file.Name);
                        fileDeliveryFilesXml.Add(fileXml);
                    }
                    fileDeliveryXml.Add(fileDeliveryFilesXml);
                }

                if (productInfo.FileDelivery.Links != null)
                {
                    var fileDeliveryLinksXml = new XElement("Links");
                    foreach (var link in productInfo.FileDelivery.Links)
                    {
                        var linkXml = new XElement("Link");
                        linkXml.SetValue("Label", link.Label);
                        linkXml.SetValue("Url", link.Url);
                        fileDeliveryLinksXml.Add(linkXml);
                    }
                    fileDeliveryXml.Add(fileDeliveryLinksXml);
                }

                productInfoXml.Add(fileDeliveryXml);
            }

            // Images are written after FileDelivery here but read before it; createFromXml finds
            // children by name, so this order does not affect reading.
            if (productInfo.Images != null)
            {
                var imagesXml = new XElement("Images");
                foreach (var image in productInfo.Images)
                {
                    var imageXml = new XElement("Image");
                    imageXml.SetValue("ImageType", image.ImageType.ToString());
                    // Null image data becomes empty text, which createFromXml turns into a
                    // zero-length array; otherwise the bytes are Base64 text, for example 1, 2, 3
                    // becomes "AQID".
                    string encodedImageData = string.Empty;
                    if (image.ImageData != null)
                    {
                        encodedImageData = System.Convert.ToBase64String(image.ImageData);
                    }
                    imageXml.SetValue("ImageData", encodedImageData);
                    imagesXml.Add(imageXml);
                }
                productInfoXml.Add(imagesXml);
            }

            //Points
            var pointsXml = new XElement("Points");
            // The Points wrapper is built and added even when Points is null, so a Footer is
            // always written and output from here always has a Points element for createFromXml to
            // read.
            pointsXml.SetValue("Footer", productInfo.PointFooter);
            if (productInfo.Points != null)
            {
                foreach (var point in productInfo.Points)
                {
                    var pointXml = new XElement("Point");
                    pointXml.SetValue("Title", point.Title);
                    pointXml.SetValue("Description", point.Description);
                    pointsXml.Add(pointXml);
                }
            }
            productInfoXml.Add(pointsXml);

            //Languages
            if (productInfo.Languages != null)
            {
                // Languages is written whenever the list is non-null, so an empty list still
                // leaves an empty Languages element.
                var languagesXml = new XElement("Languages");
                foreach (var language in productInfo.Languages)
                {
                    var languageXml = new XElement("Language");
                    languageXml.SetValue("CultureCode", language.CultureCode);
                    languageXml.SetValue("Name", language.Name);
                    languagesXml.Add(languageXml);
                }
                productInfoXml.Add(languagesXml);
            }

            if (productInfo.Categories != null)
            {
                // Each category keeps only its Name, the one field createFromXml reads back.
                var categoriesXml = new XElement("Categories");
                foreach (var category in productInfo.Categories)
                {
                    var categoryXml = new XElement("Category");
                    categoryXml.SetValue("Name", category.Name);
                    categoriesXml.Add(categoryXml);
                }
                productInfoXml.Add(categoriesXml);
            }

            //Requirements
            if (productInfo.Requirements != null)
            {
                // Requirements are written by a new ProductRequirementsLoader with the same
                // Session, mirroring the read path.
                productInfoXml.Add(new ProductRequirementsLoader(Session).CreateXml(productInfo.Requirements));
            }

            //Workflows
            if (productInfo.Workflows != null && productInfo.Workflows.Count > 0)
            {
                // Reached only when at least one workflow exists, so an empty list writes no
                // Workflows element and createFromXml then leaves Workflows as it was.
                var workflowsXml = new XElement("Workflows");
                foreach (var workflow in productInfo.Workflows)
                {
                    var workflowXml = new XElement("Workflow");
                    workflowXml.SetValue("Name", workflow.Name);
                    workflowXml.SetValue("Label", workflow.Label);
                    workflowXml.SetValue("Description", workflow.Description);
                    workflowsXml.Add(workflowXml);
                }
                productInfoXml.Add(workflowsXml);
            }

            //Videos
            if (productInfo.Videos != null && productInfo.Videos.Count > 0)
            {
                // Same rule as Workflows: Videos is written only when non-null and holding at
                // least one video.
                var videosXml = new XElement("Videos");
                foreach (var video in productInfo.Videos)
                {
                    var videoXml = new XElement("Video");
                    videoXml.SetValue("Title", video.Title);
                    videoXml.SetValue("Description", video.Description);
                    videoXml.SetValue("Url", video.Url);
                    videoXml.SetValue("Type", video.Type);
                    videosXml.Add(videoXml);
                }
                productInfoXml.Add(videosXml);
            }

            //LifecycleStages
            if(productInfo.LifecycleStages != null)
            {
                var lifecycleStagesXml = new XElement("LifecycleStages");
                foreach(var lifecycleStage in productInfo.LifecycleStages)
                {
                    var lifecycleStageXml = new XElement("LifecycleStage");
                    // The stage's enum name is stored under Name; createFromXml takes it from the
                    // element's Name attribute and parses it back with EnumHelper<LifecycleStage>.
                    lifecycleStageXml.SetValue("Name", lifecycleStage.ToString());
                    lifecycleStagesXml.Add(lifecycleStageXml);
                }
                productInfoXml.Add(lifecycleStagesXml);
            }

        }
    }
}
