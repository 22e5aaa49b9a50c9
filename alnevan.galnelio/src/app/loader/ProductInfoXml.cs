/*
 * Holds the name strings for product descriptions: labels and descriptions, marquee text,
 * lifecycle stages, delivery, images, files, links, points, languages, categories, videos and
 * workflows. Some values match constants elsewhere: Delivery equals DeliveryXml.Delivery,
 * Requirements equals ProductRequirementsXml.Requirements, and ProductInfo equals
 * AppPublishingXml.ProductInfo, so each of those pairs names the same text.
 */
using System;

namespace alnevan.galnelio.app.loader {
    public static class ProductInfoXml {
        public const string Label = "Label";
        public const string Description = "Description";
        public const string LongLabel = "LongLabel";
        public const string LongDescription = "LongDescription";
        public const string TieredProductDescription = "TieredProductDescription";
        /// <summary>
        /// Marquee1, Marquee2 and Marquee3 are three fixed, numbered names; nothing here builds a
        /// name from a number, so a fourth marquee would need its own constant.
        /// </summary>
        public const string Marquee1 = "Marquee1";
        public const string Marquee2 = "Marquee2";
        public const string Marquee3 = "Marquee3";
        public const string ProductInfo = "ProductInfo";
        public const string ProductInfos = "ProductInfos";
        public const string LifecycleStages = "LifecycleStages";
        public const string LifecycleStage = "LifecycleStage";
        public const string Delivery = "Delivery";
        /// <summary>
        /// Delivery, DeliveryType, FileDelivery, IsFileDeliveryOnly and, further down,
        /// EmailDelivery are all distinct keys, each holding its own name as text.
        /// </summary>
        public const string DeliveryType = "DeliveryType";
        public const string Image = "Image";
        public const string Images = "Images";
        public const string FileDelivery = "FileDelivery";
        public const string IsFileDeliveryOnly = "IsFileDeliveryOnly";
        public const string Instructions = "Instructions";
        public const string Files = "Files";
        public const string File = "File";
        public const string Data = "Data";
        public const string MimeType = "MimeType";
        public const string Links = "Links";
        public const string Link = "Link";
        public const string Point = "Point";
        public const string Points = "Points";
        public const string Footer = "Footer";
        public const string Language = "Language";
        public const string Languages = "Languages";
        public const string Category = "Category";
        public const string Categories = "Categories";
        public const string Requirements = "Requirements";

        public const string Name = "Name";
        public const string CultureCode = "CultureCode";
        public const string ImageType = "ImageType";
        public const string ImageData = "ImageData";
        public const string Title = "Title";
        public const string EmailDelivery = "EmailDelivery";
        public const string Subject = "Subject";
        public const string Body = "Body";
        public const string Type = "Title";
        public const string Url = "Url";
        public const string Video = "Video";
        public const string Videos = "Videos";
        public const string Workflow = "Workflow";
        public const string Workflows = "Workflows";
    }
}
