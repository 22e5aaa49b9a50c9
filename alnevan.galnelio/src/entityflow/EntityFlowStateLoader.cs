/*
 * Converts an EntityFlowState to and from an XML element. The two public methods are thin
 * wrappers: one creates an element named EntityFlowState and fills it through createXml, and the
 * other creates an empty state and fills it through createFromXml. Nested parts are handed to
 * other loaders: the flow instance to EntityFlowInstanceLoader, status messages to
 * NotificationMessageLoader, and target entities to EntityLoader, built with the session given to
 * the constructor. A HubFlowState is carried only as its Definition string, stored under the name
 * EntityFlowState.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub;
using alnevan.galnelio.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.entityflow.loader;
using System.Xml.Linq;

namespace alnevan.galnelio.entityflow
{
    public class EntityFlowStateLoader : LoaderBase<EntityFlowState>
    {
        public EntityFlowStateLoader(string singularXmlName, string pluralXmlName) : base(singularXmlName, pluralXmlName) { }
        /// <summary>
        /// The session is kept by the base class and read back as Session whenever an EntityLoader
        /// is built for target entities; the first overload passes no session.
        /// </summary>
        public EntityFlowStateLoader(string singularXmlName, string pluralXmlName, SessionInstance session) : base(singularXmlName, pluralXmlName, session) { }

        /// <summary>
        /// The root element is always called EntityFlowState, whatever singular name this loader
        /// was constructed with.
        /// </summary>
        public XElement CreateXmlFromEntityFlowState(EntityFlowState entityFlowState)
        {
            var entityFlowStateElement = new XElement("EntityFlowState");
            createXml(entityFlowState, entityFlowStateElement);
            return entityFlowStateElement;
        }

        /// <summary>
        /// Any element is accepted, whatever its name; parts that are absent leave the fresh
        /// state's own initial values in place.
        /// </summary>
        public EntityFlowState CreateEntityFlowStateFromXml(XElement entityFlowStateElement)
        {
            var entityFlowState = new EntityFlowState();
            createFromXml(entityFlowStateElement, entityFlowState);
            return entityFlowState;
        }

        protected override void createFromXml(XElement entityFlowStateElement, EntityFlowState newEntityFlowState)
        {
            newEntityFlowState.SourceEntityId = entityFlowStateElement.GetLong("SourceEntityId");
            newEntityFlowState.TargetEntityId = entityFlowStateElement.GetLong("TargetEntityId");
            // The status string is parsed into EntityFlowStatus, and Processing is passed to
            // EnumHelper as the second argument.
            newEntityFlowState.EntityFlowStatus = EnumHelper<EntityFlowStatus>.Parse(entityFlowStateElement.GetString("EntityFlowStatus"), EntityFlowStatus.Processing);
            newEntityFlowState.DocumentLabel = entityFlowStateElement.GetString("DocumentLabel");


            // Descendants searches every depth, not just direct children, and FirstOrDefault takes
            // the first match in document order; createXml adds the instance element before the
            // message and entity elements.
            var entityFlowInstanceElement = entityFlowStateElement.Descendants("EntityFlowInstance").FirstOrDefault();
            if (entityFlowInstanceElement != null)
            {
                var entityFlowLoader = new EntityFlowInstanceLoader();
                newEntityFlowState.EntityFlowInstance = entityFlowLoader.CreateFromXml(entityFlowInstanceElement);
            }

            var errorMsgsElement = entityFlowStateElement.Descendants("ErrorMessages").FirstOrDefault();
            if (errorMsgsElement != null)
            {
                // The wrapper and each message share the name ErrorMessages, but Descendants on
                // the wrapper skips the wrapper itself, so messages "a" and "b" yield exactly
                // those two inner elements.
                var errorMsgs = errorMsgsElement.Descendants("ErrorMessages");
                // A present wrapper always replaces the list with a new one, even when it holds no
                // messages; an absent wrapper leaves ErrorMessages as it was.
                newEntityFlowState.ErrorMessages = new List<string>();
                foreach (var errorString in errorMsgs)
                {
                    newEntityFlowState.ErrorMessages.Add(errorString.Value);
                }

            }

            var statusMsgsElement = entityFlowStateElement.Descendants("StatusMessages").FirstOrDefault();
            // The loader is created whether or not a StatusMessages element exists, though it is
            // only used inside the branch.
            var notificationMsgLoader = new NotificationMessageLoader();
            if (statusMsgsElement != null)
            {
                
                    // Each Notification element below the wrapper, at any depth, becomes one
                    // NotificationMessage in document order.
                    var statusMsgs = statusMsgsElement.Descendants("Notification");
                newEntityFlowState.StatusMessages = new List<NotificationMessage>();
                foreach (var notificationMsg in statusMsgs)
                {
                    newEntityFlowState.StatusMessages.Add(notificationMsgLoader.CreateFromXml(notificationMsg));
                }
                
            }

            // The TargetEntities wrapper and the single TargetEntity child are both read, as
            // both are written.
            var targetEntitiesElement = entityFlowStateElement.Descendants("TargetEntities").FirstOrDefault();
            if (targetEntitiesElement != null)
            {
                var targetEntities = targetEntitiesElement.Descendants("TargetEntity");
                newEntityFlowState.TargetEntities = new List<Entity>();
                // One EntityLoader carrying the constructor's session is shared by every entity in
                // the wrapper.
                var entityLoader = new EntityLoader(Session);
                foreach (var targetEntity in targetEntities)
                {
                    newEntityFlowState.TargetEntities.Add(entityLoader.CreateFromXml(targetEntity));
                }
            }
            {
                // Element looks only at direct children, so the TargetEntity elements nested
                // inside TargetEntities are not taken for this single target.
                var targetEntityElement = entityFlowStateElement.Element("TargetEntity");
                if (targetEntityElement != null)
                {
                    var entityLoader = new EntityLoader(Session);
                    newEntityFlowState.TargetEntity = entityLoader.CreateFromXml(targetEntityElement);
                }
            }
            // The hub flow state travels under the name EntityFlowState; an empty or missing value
            // leaves HubFlowState unset instead of holding an empty definition.
            var hubFlowStateDefinition = entityFlowStateElement.GetString("EntityFlowState");
            if (!string.IsNullOrEmpty(hubFlowStateDefinition))
            {
                var state = new HubFlowState();
                state.Definition = hubFlowStateDefinition;
                newEntityFlowState.HubFlowState = state;
            }
        }

        /// <summary>
        /// Writes the scalar values first, then the flow instance, error messages, status messages,
        /// the single target entity, the target entity list and the hub flow definition, in that
        /// order.
        /// </summary>
        protected override void createXml(EntityFlowState entityFlowState, XElement entityFlowStateElement)
        {
            entityFlowStateElement.SetValue("EntityFlowStatus", entityFlowState.EntityFlowStatus);
            entityFlowStateElement.SetValue("SourceEntityId", entityFlowState.SourceEntityId, 0);
            entityFlowStateElement.SetValue("TargetEntityId", entityFlowState.TargetEntityId, 0);  
            entityFlowStateElement.SetValue("DocumentLabel", entityFlowState.DocumentLabel, null);

            if (entityFlowState.EntityFlowInstance != null)
            {
                var entityFlowInstanceLoader =  new EntityFlowInstanceLoader();
                var entityFlowInstanceElement = entityFlowInstanceLoader.CreateXml(entityFlowState.EntityFlowInstance, "EntityFlowInstance");
                entityFlowStateElement.Add(entityFlowInstanceElement);
            }

            // The ErrorMessages wrapper is added even for an empty list, so reading it back yields
            // an empty list rather than the value a fresh state starts with.
            var errorMsgsElement = new XElement("ErrorMessages");
            foreach (var errorMsg in entityFlowState.ErrorMessages)
            {
                // Each message gets its own element, also named ErrorMessages, which is the shape
                // createFromXml expects.
                errorMsgsElement.Add(new XElement("ErrorMessages", errorMsg));
            }

            entityFlowStateElement.Add(errorMsgsElement);

            var statusMsgsElement = new XElement("StatusMessages");
            var notificationMsgLoader = new NotificationMessageLoader();
            // As with errors, the StatusMessages wrapper is written even for an empty list; each
            // child's name comes from NotificationMessageLoader, and the reader collects only
            // children named Notification.
            foreach (var notificationMsg in entityFlowState.StatusMessages )
            {
                statusMsgsElement.Add(notificationMsgLoader.CreateXml(notificationMsg));
            }
            entityFlowStateElement.Add(statusMsgsElement);

            // The single target is written as a direct child named TargetEntity, which is where
            // createFromXml's Element lookup finds it.
            if (entityFlowState.TargetEntity != null)
            {
                var entityLoader = new EntityLoader(Session);
                var targetEntityElement = entityLoader.CreateXml(entityFlowState.TargetEntity, "TargetEntity");
                entityFlowStateElement.Add(targetEntityElement);
            }

            // An empty TargetEntities list writes no wrapper, and reading then leaves the list
            // as it was.
            if (entityFlowState.TargetEntities != null && entityFlowState.TargetEntities.Count > 0)
            {
                var targetEntitiesElement = new XElement("TargetEntities");
                var entityLoader = new EntityLoader(Session);
                foreach (var targetEntity in entityFlowState.TargetEntities)
                {
                    var targetEntityElement = entityLoader.CreateXml(targetEntity, "TargetEntity");
                    targetEntitiesElement.Add(targetEntityElement);
                }
                entityFlowStateElement.Add(targetEntitiesElement);
            }

            // The Definition is written only when a HubFlowState is present, under the name
            // EntityFlowState that createFromXml reads back.
            if (entityFlowState.HubFlowState != null)
                entityFlowStateElement.SetValue("EntityFlowState", entityFlowState.HubFlowState.Definition, null);
        }

    }


}
