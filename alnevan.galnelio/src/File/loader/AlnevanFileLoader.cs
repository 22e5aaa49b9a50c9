/*
 * Converts an AlnevanFile to and from XML. Ten scalar values are written as child values, and four
 * optional parts go to EntityKeyLoader, FileItemLoader, EntityLoader and ViewResultLoader. Each
 * optional part is read only when its element exists and written only when its property is
 * non-null. The write order differs from the read order, which has no effect because every read
 * looks its element up by name. Only EntityLoader gets this loader's session; the other helper
 * loaders are created without one on each call.
 */
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System;
using System.Xml.Linq;
using alnevan.galnelio.file;

namespace alnevan.galnelio.file.loader
{
    public class AlnevanFileLoader : LoaderBase<AlnevanFile>
    {

        public AlnevanFileLoader(SessionInstance session)
            : base("AlnevanFile", "AlnevanFiles", session)
        {

        }

        /// <summary>
        /// Fills the passed AlnevanFile in place. DomainId, PartitionId, EntityId and
        /// EntityInstanceId are read as longs, IsCurrentVersion as a bool and the other scalars as
        /// strings.
        /// </summary>
        protected override void createFromXml(XElement alnevanFileXml, AlnevanFile alnevanFile)
        {
            alnevanFile.Type = alnevanFileXml.GetString("Type");
            alnevanFile.DefaultReportName = alnevanFileXml.GetString("DefaultReportName");
            alnevanFile.SenderName = alnevanFileXml.GetString("SenderName");
            alnevanFile.DomainKey = alnevanFileXml.GetString("DomainKey");
            alnevanFile.DomainId = alnevanFileXml.GetLong("DomainId");
            alnevanFile.PartitionId = alnevanFileXml.GetLong("PartitionId");
            alnevanFile.EntityDefName = alnevanFileXml.GetString("EntityDefName");
            alnevanFile.EntityId = alnevanFileXml.GetLong("EntityId");
            alnevanFile.EntityInstanceId = alnevanFileXml.GetLong("EntityInstanceId");
            alnevanFile.IsCurrentVersion = alnevanFileXml.GetBool("IsCurrentVersion");
            // CommunityContactKey is the same element name that createXml passes to the key
            // loader, so a written key is found again on read.
            XElement communityContactKey = alnevanFileXml.Element("CommunityContactKey");
            if (communityContactKey != null)
            {
                alnevanFile.CommunityContactKey = new EntityKeyLoader().CreateFromXml(communityContactKey);
            }
            // The PDF is read as a file item from the PdfFile element, the name createXml passes
            // when writing it.
            XElement pdfFileXml = alnevanFileXml.Element("PdfFile");
            if (pdfFileXml != null)
            {
                FileItemLoader loader = new FileItemLoader();
                alnevanFile.PdfFile = loader.CreateFromXml(pdfFileXml);
            }
            // An absent optional element leaves its property as it was on the passed instance;
            // nothing here resets it to null.
            XElement entityXml = alnevanFileXml.Element("Entity");

            if (entityXml != null)
            {
                EntityLoader _entityLoader = new EntityLoader(this.Session);
                alnevanFile.Entity = _entityLoader.CreateFromXml(entityXml);
            }

            XElement fileViewXml = alnevanFileXml.Element("FileView");

            if (fileViewXml != null)
            {
                ViewResultLoader fileViewLoader = new ViewResultLoader();
                alnevanFile.FileView = fileViewLoader.CreateFromXml(fileViewXml);
            }
        }

        /// <summary>
        /// Writes the scalars first, then the optional key, entity, view and PDF elements in that
        /// order. Scalar values go to SetValue even when null, while null parts are skipped.
        /// </summary>
        protected override void createXml(AlnevanFile alnevanFile, XElement alnevanFileXml)
        {
            alnevanFileXml.SetValue("Type", alnevanFile.Type);
            alnevanFileXml.SetValue("SenderName", alnevanFile.SenderName);
            alnevanFileXml.SetValue("DomainId", alnevanFile.DomainId);
            alnevanFileXml.SetValue("DomainKey", alnevanFile.DomainKey);
            alnevanFileXml.SetValue("PartitionId", alnevanFile.PartitionId);
            alnevanFileXml.SetValue("EntityDefName", alnevanFile.EntityDefName);
            alnevanFileXml.SetValue("EntityId", alnevanFile.EntityId);
            alnevanFileXml.SetValue("EntityInstanceId", alnevanFile.EntityInstanceId);
            alnevanFileXml.SetValue("DefaultReportName", alnevanFile.DefaultReportName);
            alnevanFileXml.SetValue("IsCurrentVersion", alnevanFile.IsCurrentVersion);
            if (alnevanFile.CommunityContactKey != null)
            {
                alnevanFileXml.Add(new EntityKeyLoader().CreateXml(alnevanFile.CommunityContactKey, "CommunityContactKey"));
            }
            if (alnevanFile.Entity != null)
            {
                EntityLoader entityLoader = new EntityLoader(this.Session);
                alnevanFileXml.Add(entityLoader.CreateXml(alnevanFile.Entity));
            }
            if (alnevanFile.FileView != null)
            {
                ViewResultLoader fileViewLoader = new ViewResultLoader();
                // The view result loader writes "ViewResult"; it is renamed to the "FileView" read
                // in createFromXml.
                XElement fileViewXml = fileViewLoader.CreateXml(alnevanFile.FileView);
                fileViewXml.Name = "FileView";
                alnevanFileXml.Add(fileViewXml);
            }
            if (alnevanFile.PdfFile != null)
            {
                FileItemLoader loader = new FileItemLoader();
                alnevanFileXml.Add(loader.CreateXml(alnevanFile.PdfFile, "PdfFile"));
            }
        }
    }
}
