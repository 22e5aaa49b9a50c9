/*
 * Converts between an entity configuration XML element and an EntityConfiguration object, in both
 * directions. CreateFromXml reads the key, the list and definition names, and then each attribute
 * configuration through createEntityAttributeConfigurationFromXml. CreateXml writes the same
 * structure back out through createEntityAttributeConfigurationXml. An attribute configuration of
 * data type Entity can nest further attribute configurations, so both helpers recurse. Key XML is
 * delegated to EntityKeyLoader and default values to DefaultValueLoader. Each call creates its own
 * loaders, so calls share no state.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
  public class EntityConfigurationLoader
  {
    /// <summary>
    /// Builds an EntityConfiguration from its XML element. When the Key child is missing, Key gets
    /// a new empty EntityKey instead of staying unset, so every object built here has a key.
    /// Attribute configurations are accepted under either the current container name or an older
    /// one. When both are present, only the current one is read.
    /// </summary>
    public EntityConfiguration CreateFromXml(XElement entityConfigurationXml)
    {
      EntityConfiguration entityConfiguration = new EntityConfiguration();

      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
      if (entityConfigurationXml.Element(GalnelioXmlConstants.Key) != null)
      {
        entityConfiguration.Key = entityKeyLoader.CreateFromXml(entityConfigurationXml.Element(GalnelioXmlConstants.Key));
      }
      else
      {
        entityConfiguration.Key = new EntityKey();
      }
      entityConfiguration.ListName = entityConfigurationXml.GetString(GalnelioXmlConstants.ListName);
      entityConfiguration.EntityDefName = entityConfigurationXml.GetString(GalnelioXmlConstants.EntityDefName);

      var attrnodeElement = entityConfigurationXml.Element(GalnelioXmlConstants.AttributeConfigurations);
      // Fallback for XML that uses the older AttributeConfigs container. Here every child element
      // is parsed whatever its name, while the current format below takes only
      // AttributeConfiguration children. CreateXml always writes the current name, so saving a
      // non-empty list again moves it to the current form.
      if (attrnodeElement == null)
        // Handle old naming
      {
        attrnodeElement = entityConfigurationXml.Element(GalnelioXmlConstants.AttributeConfigs);
        // When neither container exists, no attribute configurations are added.
        if (attrnodeElement != null)
        {
          foreach (XElement attributeConfigurationXml in attrnodeElement.Elements())
          {
            var attrNode = createEntityAttributeConfigurationFromXml(attributeConfigurationXml);
            entityConfiguration.AttributeConfigs.Add(attrNode);
          }
        }    
      }
      else
      foreach (XElement attributeConfigXml in
        attrnodeElement.Elements(GalnelioXmlConstants.AttributeConfiguration))
      {
          // Children under the current container that have any other element name are skipped.
          var attrNode = createEntityAttributeConfigurationFromXml(attributeConfigXml);
              entityConfiguration.AttributeConfigs.Add(attrNode);
        
      }
      return entityConfiguration;
    }

    /// <summary>
    ///  Create Xml for Entity config from Object
    /// </summary>
    /// <param name="entityConfiguration">entity config object</param>
    /// <returns>entity configuration xml</returns>
    public XElement CreateXml(EntityConfiguration entityConfiguration)
    {
      // Writes the key first, then EntityDefName and ListName; the reader fetches each of these by
      // name.
      XElement entityConfigurationXml = new XElement(GalnelioXmlConstants.EntityConfiguration);
      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
      entityConfigurationXml.Add(entityKeyLoader.CreateXml(entityConfiguration.Key));
      entityConfigurationXml.SetValue(GalnelioXmlConstants.EntityDefName, entityConfiguration.EntityDefName);
      entityConfigurationXml.SetValue(GalnelioXmlConstants.ListName, entityConfiguration.ListName);

      // The AttributeConfigurations container is written only for a non-null, non-empty list, so
      // an entity without attributes produces no container and also reads back with none.
      if (entityConfiguration.AttributeConfigs != null && entityConfiguration.AttributeConfigs.Any())
      {
        XElement allAttrNodeXml = new XElement(GalnelioXmlConstants.AttributeConfigurations);
        foreach (EntityAttributeConfiguration entityAttributeConfiguration in entityConfiguration.AttributeConfigs)
        {
          var attrNode = createEntityAttributeConfigurationXml(entityAttributeConfiguration);
          allAttrNodeXml.Add(attrNode);
        }
        entityConfigurationXml.Add(allAttrNodeXml);
      }

      return entityConfigurationXml;
    }

    /// <summary>
    /// Builds one attribute configuration and recurses for the nested attributes of the Entity
    /// type. Unlike the entity level, a missing Key child leaves Key at the object's own initial
    /// value instead of creating an empty EntityKey.
    /// </summary>
    protected EntityAttributeConfiguration createEntityAttributeConfigurationFromXml(
      XElement entityAttributeConfigurationXml)
    {
      EntityAttributeConfiguration entityAttributeConfiguration =
        new EntityAttributeConfiguration();

      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();

      if (entityAttributeConfigurationXml.Element(GalnelioXmlConstants.Key) != null)
      {
        entityAttributeConfiguration.Key =
          entityKeyLoader.CreateFromXml(entityAttributeConfigurationXml.Element(GalnelioXmlConstants.Key));
      }
      var entityAttributeDefaultValueXml = entityAttributeConfigurationXml.Element(GalnelioXmlConstants.DefaultValue);
      if (entityAttributeDefaultValueXml != null)
      {
        DefaultValueLoader defaultValueLoader = new DefaultValueLoader();
        entityAttributeConfiguration.DefaultValue = defaultValueLoader.CreateFromXml(entityAttributeDefaultValueXml);
      }
      // DataType is parsed only when text is present, with Default passed to EnumHelper.Parse as
      // the fallback. Absent or empty text leaves the object's initial DataType. It must be set
      // here, before the Entity check further down.
      var datatype = entityAttributeConfigurationXml.GetString(GalnelioXmlConstants.DataType);
      if (!string.IsNullOrEmpty(datatype))
      {
        entityAttributeConfiguration.DataType = EnumHelper<EntityAttributeDataType>.Parse(datatype, EntityAttributeDataType.Default);
      }
      entityAttributeConfiguration.Description = entityAttributeConfigurationXml.GetString(GalnelioXmlConstants.Description);
      entityAttributeConfiguration.EntityDefAttributeName = entityAttributeConfigurationXml.GetString(GalnelioXmlConstants.EntityDefAttributeName);
      entityAttributeConfiguration.IsRequired = entityAttributeConfigurationXml.GetBool(GalnelioXmlConstants.IsRequired);
      entityAttributeConfiguration.IsMultiLineInConfig = entityAttributeConfigurationXml.GetBool(GalnelioXmlConstants.IsMultiLineInConfig);
      // The value read here can be overridden below for one-to-many Entity attributes.
      entityAttributeConfiguration.IsXMLValue = entityAttributeConfigurationXml.GetBool(GalnelioXmlConstants.IsXMLValue);
      entityAttributeConfiguration.Label = entityAttributeConfigurationXml.GetString(GalnelioXmlConstants.Label);
      entityAttributeConfiguration.MaxLength = entityAttributeConfigurationXml.GetLong(GalnelioXmlConstants.MaxLength);

      entityAttributeConfiguration.IsConfigurable = entityAttributeConfigurationXml.GetBool(GalnelioXmlConstants.IsConfigurable);
      entityAttributeConfiguration.IsDefaultSetting = entityAttributeConfigurationXml.GetBool(GalnelioXmlConstants.IsDefaultSetting);
      entityAttributeConfiguration.IsUniqueInHierarchy = entityAttributeConfigurationXml.GetBool(GalnelioXmlConstants.IsUniqueInHierarchy);
      entityAttributeConfiguration.LinkedEntityDefName = entityAttributeConfigurationXml.GetString(GalnelioXmlConstants.LinkedEntityDefName);
      entityAttributeConfiguration.LookupListName = entityAttributeConfigurationXml.GetString(GalnelioXmlConstants.LookupListName);

      // Tokens are label/value pairs read from the Token children of the Tokens container, in
      // document order. Children with other names are ignored.
      var tokensXml = entityAttributeConfigurationXml.Element(GalnelioXmlConstants.Tokens);
      if (tokensXml != null)
      {
        foreach (var entityAttributeToken in tokensXml.Elements(GalnelioXmlConstants.Token))
        {
          AttributeToken attrToken = new AttributeToken();
          attrToken.Value = entityAttributeToken.GetString(GalnelioXmlConstants.Value);
          attrToken.Label = entityAttributeToken.GetString(GalnelioXmlConstants.Label);
          entityAttributeConfiguration.Tokens.Add(attrToken);
        }
      }

      // An Entity-typed attribute carries either DataLoadSettings or a nested attribute list. For
      // any other data type, both children are ignored even when present.
      if (entityAttributeConfiguration.DataType == EntityAttributeDataType.Entity)
      {
        var dataLoadSettingsXml = entityAttributeConfigurationXml.Element(GalnelioXmlConstants.DataLoadSettings);
        // DataLoadSettings takes precedence: when it is present, a sibling Attributes container is
        // not read.
        if (dataLoadSettingsXml != null)
        {
          DataLoadSettings dataLoadSettings = new DataLoadSettings();
          dataLoadSettings.DisplayAttribute = dataLoadSettingsXml.GetString(GalnelioXmlConstants.DisplayAttribute);
          dataLoadSettings.OneToMany = dataLoadSettingsXml.GetBool(GalnelioXmlConstants.OneToMany);
          dataLoadSettings.DataSource = dataLoadSettingsXml.GetString(GalnelioXmlConstants.DataSource);
          dataLoadSettings.FilterParameter = dataLoadSettingsXml.GetString(GalnelioXmlConstants.FilterParameter);
          entityAttributeConfiguration.DataLoadSettings = dataLoadSettings;
          // One-to-many links force IsXMLValue to true and override the value read earlier.
          // Example: an Entity attribute with IsXMLValue false and OneToMany true loads with
          // IsXMLValue true, and CreateXml then writes true.
          if (dataLoadSettings.OneToMany)
          {
            entityAttributeConfiguration.IsXMLValue = true;
          }
        }
        else
        {
          // Without DataLoadSettings, the AttributeConfiguration children under Attributes are
          // parsed by this same method, so nesting can go to any depth and every level follows
          // these rules.
          var attributeConfigsXml = entityAttributeConfigurationXml.Element(GalnelioXmlConstants.Attributes);
          if (attributeConfigsXml != null)
          {
            foreach (XElement attributeConfigXml in
              attributeConfigsXml.Elements(GalnelioXmlConstants.AttributeConfiguration))
            {
              var attrNode = createEntityAttributeConfigurationFromXml(attributeConfigXml);
              entityAttributeConfiguration.Attributes.Add(attrNode);
            }
          }
        }
      }
      return entityAttributeConfiguration;
    }

    /// <summary>
    /// Mirror of createEntityAttributeConfigurationFromXml: writes one attribute configuration
    /// element and recurses into nested attributes.
    /// </summary>
    protected XElement createEntityAttributeConfigurationXml(
      EntityAttributeConfiguration entityAttributeConfiguration)
    {
      XElement entityAttributeConfigXml = new XElement(GalnelioXmlConstants.AttributeConfiguration);
      EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
      // The Key is always handed to EntityKeyLoader, while the reader sets Key only when a Key
      // child exists.
      entityAttributeConfigXml.Add(entityKeyLoader.CreateXml(entityAttributeConfiguration.Key));

      if (entityAttributeConfiguration.DefaultValue != null)
      {
        DefaultValueLoader defaultValueLoader = new DefaultValueLoader();
        var defaultValueXml = defaultValueLoader.CreateXml(entityAttributeConfiguration.DefaultValue);
        entityAttributeConfigXml.Add(defaultValueXml);
      }
      // Default is passed as an extra argument; it is the same value the reader uses as its parse
      // fallback.
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.DataType, entityAttributeConfiguration.DataType, EntityAttributeDataType.Default);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.Description, entityAttributeConfiguration.Description);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.EntityDefAttributeName, entityAttributeConfiguration.EntityDefAttributeName);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.IsRequired, entityAttributeConfiguration.IsRequired);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.IsXMLValue, entityAttributeConfiguration.IsXMLValue);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.Label, entityAttributeConfiguration.Label);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.MaxLength, entityAttributeConfiguration.MaxLength);

      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.IsConfigurable, entityAttributeConfiguration.IsConfigurable);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.IsDefaultSetting, entityAttributeConfiguration.IsDefaultSetting);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.IsUniqueInHierarchy, entityAttributeConfiguration.IsUniqueInHierarchy);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.LinkedEntityDefName, entityAttributeConfiguration.LinkedEntityDefName);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.LookupListName, entityAttributeConfiguration.LookupListName);
      entityAttributeConfigXml.SetValue(GalnelioXmlConstants.IsMultiLineInConfig, entityAttributeConfiguration.IsMultiLineInConfig);

      if (entityAttributeConfiguration.Tokens != null && entityAttributeConfiguration.Tokens.Any() )
      {
        XElement entityAttributeTokensXml = new XElement(GalnelioXmlConstants.Tokens);
        foreach (var entityAttributeToken in entityAttributeConfiguration.Tokens)
        {
          XElement tokenXml = new XElement(GalnelioXmlConstants.Token);
          tokenXml.SetValue(GalnelioXmlConstants.Label, entityAttributeToken.Label);
          tokenXml.SetValue(GalnelioXmlConstants.Value, entityAttributeToken.Value);
          entityAttributeTokensXml.Add(tokenXml);
        }
        entityAttributeConfigXml.Add(entityAttributeTokensXml);
      }

      // Same either/or as the reader. DataLoadSettings is written when set, and only otherwise is
      // a non-empty nested Attributes list written, so an object holding both keeps only its
      // DataLoadSettings in the XML.
      if (entityAttributeConfiguration.DataType == EntityAttributeDataType.Entity)
      {
        if (entityAttributeConfiguration.DataLoadSettings != null)
        {
          XElement dataLoadSettingsXml = new XElement(GalnelioXmlConstants.DataLoadSettings);
          dataLoadSettingsXml.SetValue(GalnelioXmlConstants.DisplayAttribute, entityAttributeConfiguration.DataLoadSettings.DisplayAttribute);
          dataLoadSettingsXml.SetValue(GalnelioXmlConstants.DataSource, entityAttributeConfiguration.DataLoadSettings.DataSource);
          dataLoadSettingsXml.SetValue(GalnelioXmlConstants.OneToMany, entityAttributeConfiguration.DataLoadSettings.OneToMany);
          dataLoadSettingsXml.SetValue(GalnelioXmlConstants.FilterParameter, entityAttributeConfiguration.DataLoadSettings.FilterParameter);
          entityAttributeConfigXml.Add(dataLoadSettingsXml);
        }
        else if (entityAttributeConfiguration.Attributes != null &&
                 entityAttributeConfiguration.Attributes.Count > 0)
        {
          XElement attributeConfigsXml = new XElement(GalnelioXmlConstants.Attributes);
          foreach (EntityAttributeConfiguration attributeConfig in entityAttributeConfiguration.Attributes)
          {
            // Each nested configuration becomes an AttributeConfiguration element under
            // Attributes, which is the name the reader filters on.
            attributeConfigsXml.Add(createEntityAttributeConfigurationXml(attributeConfig));
          }
          entityAttributeConfigXml.Add(attributeConfigsXml);
        }
      }
      return entityAttributeConfigXml;
    }
  }
}
