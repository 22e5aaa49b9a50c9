/*
 * Reads and writes a WorkflowParticipant: domain key, name, person id, optional community contact
 * key, action name and action time. The first four are read from their elements only when present.
 * They are written only when they carry a value, so an empty string, an empty Guid or a null key
 * leaves no element, and the property keeps its existing value on read.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowParticipantLoader : LoaderBase<WorkflowParticipant>
    {
        public WorkflowParticipantLoader()
            : 
                base("Participant", 
                     "Participants")
        {
        }

        protected override void createFromXml(XElement workflowParticipantXml,
                                              WorkflowParticipant workflowParticipant)
        {
            var domainKeyXml 
                = workflowParticipantXml.Element("DomainKey");

            if (null != domainKeyXml)
            {
                // Takes the element text as it is, so an empty DomainKey element sets an empty
                // string.
                workflowParticipant.ParticipantDomainKey
                    = domainKeyXml.Value;
            }

            var nameXml 
                = workflowParticipantXml.Element("Name");

            if (null != nameXml)
            {
                workflowParticipant.ParticipantName
                    = nameXml.Value;
            }

            var personIdXml 
                = workflowParticipantXml.Element("PersonId");

            if (null != personIdXml)
            {
                // Guid.Parse throws FormatException when the text is not a GUID, including an
                // empty PersonId element. No fallback is applied.
                workflowParticipant.ParticipantPersonId
                    = Guid.Parse(personIdXml.Value);
            }

            var communityContactKeyXml = workflowParticipantXml.Element("CommunityContactKey");

            if (communityContactKeyXml != null)
            {
                // A new EntityKeyLoader is created for this one key. The same name,
                // "CommunityContactKey", is passed when writing.
                workflowParticipant.CommunityContactKey
                    = new EntityKeyLoader().CreateFromXml(communityContactKeyXml);
            }

            // ActionName and ActionDateTime go through the GetString and GetDateTime helpers
            // instead of a presence check.
            workflowParticipant.ActionName
                = workflowParticipantXml.GetString("ActionName");

            workflowParticipant.ActionDateTime
                = workflowParticipantXml.GetDateTime("ActionDateTime");
        }

        protected override void createXml(WorkflowParticipant workflowParticipant, 
                                          XElement workflowParticipantXml)
        {
            
            if (!string.IsNullOrEmpty(workflowParticipant.ParticipantDomainKey))
            {
                var domainKeyXml 
                    = new XElement("DomainKey")
                        {
                            Value = workflowParticipant.ParticipantDomainKey
                        }; 

                workflowParticipantXml.Add(domainKeyXml);
            }

            if (!string.IsNullOrEmpty(workflowParticipant.ParticipantName))
            {
                var nameXml
                    = new XElement("Name")
                        {
                            Value = workflowParticipant.ParticipantName
                        };

                workflowParticipantXml.Add(nameXml);
            }

            // Guid.Empty counts as no person. ToString() writes the hyphenated 36-character form,
            // which Guid.Parse accepts on read.
            if (workflowParticipant.ParticipantPersonId != Guid.Empty)
            {
                var personIdXml 
                    = new XElement("PersonId")
                        {
                            Value = workflowParticipant.ParticipantPersonId.ToString()
                        };

                workflowParticipantXml.Add(personIdXml);
            }

            if (null != workflowParticipant.CommunityContactKey)
            {
                var communityContactKeyXml = new EntityKeyLoader().CreateXml(workflowParticipant.CommunityContactKey, "CommunityContactKey");
            
                workflowParticipantXml.Add(communityContactKeyXml);
            }

            // The action fields are written unconditionally through SetValue.
            workflowParticipantXml.SetValue("ActionName", 
                                            workflowParticipant.ActionName);

            workflowParticipantXml.SetValue("ActionDateTime", 
                                            workflowParticipant.ActionDateTime);
        }
    }
}
