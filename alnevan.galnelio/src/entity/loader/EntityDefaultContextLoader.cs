/*
 * Serialises the context used when defaulting entities. It covers suggested auto numbers grouped
 * by entity definition path and keyed by client id, an optional parent entity, an optional context
 * entity set, requested paths, and defaulted entities. createFromXml and createXml handle these
 * five sections in the same order, and each section is optional in the XML. Nested entities and
 * entity sets go through EntityLoader and EntitySetLoader built on the loader's Session. Reading
 * adds into collections that already exist on the target, while writing tolerates null collections
 * and skips empty ones.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity.loader
{
    public class EntityDefaultContextLoader : LoaderBase<EntityDefaultContext>
    {
        public EntityDefaultContextLoader(SessionInstance session) : base("EntityDefaultContext", "EntityDefaultContexts", session)
        {
            
        }
        protected override void createFromXml(XElement entityDefaultContextXml, EntityDefaultContext entityDefaultContext)
        {
            // Each SuggestedAutoNumber becomes one path entry keyed by its EntityDefPath, whose
            // Suggestions map client ids to number strings. A missing Suggestions element still
            // adds the path, with an empty SuggestedAutoNumberPath.
            var suggestedAutoNumbersXml = entityDefaultContextXml.Element("SuggestedAutoNumbers");
            if (suggestedAutoNumbersXml != null)
            {
                foreach (var suggestedAutoNumberXml in suggestedAutoNumbersXml.Elements("SuggestedAutoNumber"))
                {
                    var entityDefPath = suggestedAutoNumberXml.GetString("EntityDefPath");
                    var suggestionsXml = suggestedAutoNumberXml.Element("Suggestions");
                    var suggestedAutoNumbers = new SuggestedAutoNumberPath();
                    if (suggestionsXml != null)
                    {
                        foreach (var suggestionXml in suggestionsXml.Elements("Suggestion"))
                        {
                            var clientId = suggestionXml.GetString("ClientId");
                            var number = suggestionXml.GetString("Number");

                            suggestedAutoNumbers.Suggested.Add(clientId, number);
                        }
                    }
                    entityDefaultContext.SuggestedAutoNumbers.Paths.Add(entityDefPath, suggestedAutoNumbers);
                }
            } 
            // The parent entity sits one level down: ParentEntity must contain an Entity element.
            // A ParentEntity without one leaves ParentEntity unset.
            var parentEntityXml = entityDefaultContextXml.Element("ParentEntity");
            if (parentEntityXml != null)
            {
                var entityLoader = new EntityLoader(Session);
                var entityXml = parentEntityXml.Element("Entity");
                if (entityXml != null)
                {
                    entityDefaultContext.ParentEntity = entityLoader.CreateFromXml(entityXml);
                }
            }
            // The entity set uses the same two-level wrapping, with an EntitySet element expected
            // inside ContextEntitySet.
            var contextEntitySetXml = entityDefaultContextXml.Element("ContextEntitySet");
            if(contextEntitySetXml != null)
            {
                var entitySetLoader = new EntitySetLoader(Session);
                var entitySetXml = contextEntitySetXml.Element("EntitySet");
                if(entitySetXml != null)
                {
                    entityDefaultContext.ContextEntitySet = entitySetLoader.CreateFromXml(entitySetXml);
                }
            }
            var pathsXml = entityDefaultContextXml.Element("RequestedPaths");
            if (pathsXml != null)
            {
                foreach (var pathXml in pathsXml.Elements("Path"))
                {
                    // Each Path element contributes its text content, in document order.
                    entityDefaultContext.RequestedPaths.Add(pathXml.Value);
                }
            }
            var defaultEntities = entityDefaultContextXml.Element("DefaultedEntities");
            if (defaultEntities != null)
            {
                foreach (var de in defaultEntities.Elements("DefaultedEntity"))
                {
                    // Only ClientId and AttributeAlias are read for each defaulted entity.
                    var clientId = de.GetString("ClientId");
                    var attributeAlias = de.GetString("AttributeAlias");

                    var defaultedEntity = new DefaultedEntity
                    {
                        AttributeAlias = attributeAlias,
                        ClientId = clientId,
                    };

                    entityDefaultContext.DefaultedEntities.Add(defaultedEntity);
                }
            }
        }

        protected override void createXml(EntityDefaultContext entityDefaultContext, XElement entityDefaultContextXml)
        {
            // Null or empty collections are skipped so that no empty wrapper is written. For
            // example, a context with only RequestedPaths filled and no parent entity or entity
            // set produces just a RequestedPaths element.
            if (entityDefaultContext.SuggestedAutoNumbers != null && entityDefaultContext.SuggestedAutoNumbers.Paths.Any())
            {
                var suggestedAutoNumbersXml = new XElement("SuggestedAutoNumbers");
                foreach (var path in entityDefaultContext.SuggestedAutoNumbers.Paths)
                {
                    var suggestedAutoNumberXml = new XElement("SuggestedAutoNumber");
                    suggestedAutoNumberXml.SetValue("EntityDefPath", path.Key);
                    // A Suggestions element is written for every path, even one with no
                    // suggestions; reading accepts it either way.
                    var suggestionsXml = new XElement("Suggestions");
                    foreach (var suggestion in path.Value.Suggested)
                    {
                        var suggestionXml = new XElement("Suggestion");
                        suggestionXml.SetValue("ClientId", suggestion.Key);
                        suggestionXml.SetValue("Number", suggestion.Value);
                        suggestionsXml.Add(suggestionXml);
                    }
                    suggestedAutoNumberXml.Add(suggestionsXml);
                    suggestedAutoNumbersXml.Add(suggestedAutoNumberXml);
                }
                entityDefaultContextXml.Add(suggestedAutoNumbersXml);
            }
            if (entityDefaultContext.ParentEntity != null)
            {
                // The entity's XML is nested inside a ParentEntity wrapper, which createFromXml
                // unwraps by looking for an inner Entity element.
                var parentEntityXml = new XElement("ParentEntity");
                var entityXml = new EntityLoader(Session).CreateXml(entityDefaultContext.ParentEntity);
                parentEntityXml.Add(entityXml);
                
                entityDefaultContextXml.Add(parentEntityXml);
            }
            if (entityDefaultContext.ContextEntitySet != null)
            {
                // The entity set loader's output goes inside a ContextEntitySet wrapper, mirroring
                // the parent entity section.
                var contextEntitySetXml = new XElement("ContextEntitySet");
                var entityXml = new EntitySetLoader(Session).CreateXml(entityDefaultContext.ContextEntitySet);
                contextEntitySetXml.Add(entityXml);

                entityDefaultContextXml.Add(contextEntitySetXml);
            }
            if (entityDefaultContext.RequestedPaths != null && entityDefaultContext.RequestedPaths.Any())
            {
                var pathsXml = new XElement("RequestedPaths");
                foreach (var path in entityDefaultContext.RequestedPaths)
                {
                    var pathXml = new XElement("Path");
                    // The single-argument XElement.SetValue sets the element's text to the path,
                    // which createFromXml reads back through Value.
                    pathXml.SetValue(path);
                    pathsXml.Add(pathXml);
                }
                entityDefaultContextXml.Add(pathsXml);
            }
            if (entityDefaultContext.DefaultedEntities != null && entityDefaultContext.DefaultedEntities.Any())
            {
                var defaultEntitiesXml = new XElement("DefaultedEntities");
                foreach (var defaultedEntity in entityDefaultContext.DefaultedEntities)
                {
                    // Each defaulted entity keeps only AttributeAlias and ClientId, the two values
                    // createFromXml restores.
                    var dexml = new XElement("DefaultedEntity");
                    dexml.SetValue("AttributeAlias", defaultedEntity.AttributeAlias);
                    dexml.SetValue("ClientId", defaultedEntity.ClientId);
                    defaultEntitiesXml.Add(dexml);
                }
                entityDefaultContextXml.Add(defaultEntitiesXml);
            }
        }
    }
}
