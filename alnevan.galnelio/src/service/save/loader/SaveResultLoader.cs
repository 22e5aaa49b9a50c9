/*
 * Reads a SaveResult from XML: the Id and common result fields, then the returned entity set, but
 * only when no errors were reported. The Entries section is read whether or not errors occurred.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.context.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.service.save;
using alnevan.galnelio.session;
using alnevan.galnelio.setting;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service.save.loader
{
    public class SaveResultLoader : LoaderBase<SaveResult>
    {
        #region Constructors
        public SaveResultLoader(SessionInstance session)
            : base( "Save", "Saves", session)
        {           
        }
        #endregion

        protected override void createFromXml(XElement saveResultXml, SaveResult saveResult)
        {
            saveResult.Id = saveResultXml.GetString("Id");

            ResultHelper.FillResult(saveResultXml, saveResult);

            if (!saveResult.HasErrors)
            {
                // Read the EntitySet
                XElement entitySetXml = saveResultXml.Element("EntitySet");

                if (entitySetXml != null)
                {
                    // Unlike the get path, this entity set loader is given only the session and no
                    // entity definitions.
                    EntitySetLoader entitySetLoader = new EntitySetLoader(Session);
                    
                    // The parsed set is copied into the result's existing EntitySet instead of
                    // replacing it.
                    saveResult.EntitySet.CopyFrom(entitySetLoader.CreateFromXml(entitySetXml), true, true);
                }
            }            

            XElement entriesXml = saveResultXml.Element("Entries");

            if (entriesXml != null)
            {
                // Read Entries
                PropertyCollection propertyCollection = new PropertyCollection(entriesXml, String.Empty);

                EntryCollection entries = new EntryCollection(propertyCollection);

                saveResult.Entries = entries;
            }
        }

        protected override void createXml(SaveResult saveResult, XElement saveResultXml)
        {
            throw new NotImplementedException();
        }
    }
}
