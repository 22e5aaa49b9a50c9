/*
 * Converts an EntityDefAttribute definition to and from XML without needing a session.
 * CreateFromXml fills the plain fields from child values, then builds the nested parameter
 * collection, calculated setting, default values and date-diff expression. CreateXml writes these
 * back under a root named Attribute. The list helpers apply the two methods to each Attribute
 * child or to each definition. The parameter collection loader is a static field shared by all
 * uses, while the other nested loaders are created on each call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.data.calculated.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.common;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.loader
{
	public class EntityDefAttributeLoader
	{
		private static ParameterCollectionLoader _parameterCollectionLoader;

		/// <summary>
		/// Creates the shared parameter loader once, before the type is first used.
		/// </summary>
		static EntityDefAttributeLoader()
		{
			_parameterCollectionLoader = new ParameterCollectionLoader();
		}

		public EntityDefAttribute CreateFromXml(XElement attributeDefXml)
		{
			// Fallbacks differ by field: DataType falls back to Guid, IsPersisted to
			// BooleanType.True, and the remaining enum fields to their Default members.
			var attributeDef = new EntityDefAttribute
			{
				Name = attributeDefXml.GetString("Name"),
				DataType = EnumHelper<EntityAttributeDataType>.Parse(attributeDefXml.GetString("DataType"), EntityAttributeDataType.Guid),
				Label = attributeDefXml.GetString("Label"),
				Description = attributeDefXml.GetString("Description"),
				IsInherited = attributeDefXml.GetBool("IsInherited"),
				IsConfigurable = attributeDefXml.GetBool("IsConfigurable"),
				IsSearchable = attributeDefXml.GetEnum<BooleanType>("IsSearchable", BooleanType.Default),
				IsSortable = attributeDefXml.GetEnum<BooleanType>("IsSortable", BooleanType.Default),
				IsPersisted = attributeDefXml.GetEnum<BooleanType>("IsPersisted", BooleanType.True),
				IsUniqueInHierarchy = attributeDefXml.GetBool("IsUniqueInHierarchy"),
				IsRequired = attributeDefXml.GetBool("IsRequired"),
				LinkedEntityDefName = attributeDefXml.GetString("LinkedEntityDef"),
				MaxLength = attributeDefXml.GetLong("MaxLength"),
				ReferenceType = attributeDefXml.GetEnum<EntityReferenceType>("ReferenceType", EntityReferenceType.Default),
				Type = attributeDefXml.GetEnum<EntityAttributeType>("Type", EntityAttributeType.Default),
				DataFunction = attributeDefXml.GetString("DataFunction"),
				RuntimeType = attributeDefXml.GetEnum<EntityAttributeRuntimeType>("RuntimeType", EntityAttributeRuntimeType.Default),
				HistoryType = attributeDefXml.GetEnum<EntityAttributeHistoryType>("HistoryType", EntityAttributeHistoryType.Default)
			};

			// Parameters come from a child named DataFunctionParameters. CreateXml writes them
			// under the same name, and only when they are non-null.
			attributeDef.DataFunctionParameters = _parameterCollectionLoader.CreateFromParentXml(attributeDefXml, "DataFunctionParameters");

			// Only a CalculatedSetting inside Settings is recognised. A Settings element without
			// one leaves CalculatedSetting unset.
			var settingsXml = attributeDefXml.Element("Settings");
			if (settingsXml != null)
			{
				var calculatedSettingXml = settingsXml.Element("CalculatedSetting");
				if (calculatedSettingXml != null)
				{
					var calculatedSettingLoader = new CalculatedSettingLoader(null);
					attributeDef.CalculatedSetting = calculatedSettingLoader.CreateFromXml(calculatedSettingXml);
				}
			}

			// A lone DefaultValue element and a DefaultValues wrapper are both accepted, and their
			// entries append to the same list. So one DefaultValue plus a wrapper holding two
			// yields three defaults.
			var defaultValueXml = attributeDefXml.Element("DefaultValue");

			if (defaultValueXml != null)
			{
				var defaultValueLoader = new DefaultValueLoader();
				attributeDef.DefaultValues.Add(defaultValueLoader.CreateFromXml(defaultValueXml));
			}

			var defaultValuesXml = attributeDefXml.Element("DefaultValues");

			if (defaultValuesXml != null)
			{
				var defaultValueLoader = new DefaultValueLoader();

				foreach (var cl in defaultValuesXml.Elements("DefaultValue"))
				{
					attributeDef.DefaultValues.Add(defaultValueLoader.CreateFromXml(cl));
				}
			}

			attributeDef.LinkedEntityDefMode = attributeDefXml.GetString("LinkedEntityDefMode");
			// LookupListName, DataSourceName and Template are coalesced to an empty string, so
			// after loading they are never null. LinkedEntityDefMode and Label are not coalesced
			// and can stay null.
			attributeDef.LookupListName = attributeDefXml.GetString("LookupListName") ?? string.Empty;
			attributeDef.DataSourceName = attributeDefXml.GetString("DataSourceName") ?? string.Empty;
			attributeDef.Template = attributeDefXml.GetString("Template") ?? string.Empty;
			// Cardinality passes OneToOne as its fallback.
			attributeDef.Cardinality = EnumHelper<Cardinality>.Parse(attributeDefXml.GetString("Cardinality"), Cardinality.OneToOne);

			// The properties under the Attribute.DateDiff element are loaded with the name
			// DateDiff and wrapped in a DateDiffExpression. Without that element, DateDiff stays
			// unset.
			var dateDiffXml = attributeDefXml.Element("Attribute.DateDiff");
			if (dateDiffXml != null)
			{
				var dateDiffProperties = new PropertyCollection(dateDiffXml, "DateDiff");
				attributeDef.DateDiff = new DateDiffExpression(dateDiffProperties);
			}

			return attributeDef;
		}

		public XElement CreateXml(EntityDefAttribute attributeDef)
		{
			// The root is named Attribute, the element name that CreateListFromXml and
			// EntityDefAttributeListLoader select.
			var attributeXml = new XElement(Xml.Attribute);
			attributeXml.SetValue(Xml.Name, attributeDef.Name);
			attributeXml.SetValue(Xml.Label, attributeDef.Label);
			attributeXml.SetValue(Xml.Description, attributeDef.Description);
			attributeXml.SetValue(Xml.Template, attributeDef.Template);
			attributeXml.SetValue(Xml.DataType, attributeDef.DataType.ToString());
			attributeXml.SetValue(Xml.LinkedEntityDef, attributeDef.LinkedEntityDefName);
			attributeXml.SetValue(Xml.IsConfigurable, attributeDef.IsConfigurable.ToString());
			// Settings with a known default pass that default as a third argument. IsPersisted
			// uses True here, matching its fallback when reading.
			attributeXml.SetValue(Xml.IsSearchable, attributeDef.IsSearchable, BooleanType.Default);
			attributeXml.SetValue(Xml.IsSortable, attributeDef.IsSortable, BooleanType.Default);
			attributeXml.SetValue(Xml.IsPersisted, attributeDef.IsPersisted, BooleanType.True);
			attributeXml.SetValue(Xml.IsRequired, attributeDef.IsRequired.ToString());
			attributeXml.SetValue(Xml.MaxLength, attributeDef.MaxLength.ToString());
			attributeXml.SetValue(Xml.ReferenceType, attributeDef.ReferenceType.ToString());
			attributeXml.SetValue(Xml.Type, attributeDef.Type.ToString(), EntityAttributeType.Default.ToString());
			attributeXml.SetValue(Xml.LinkedEntityDefMode, attributeDef.LinkedEntityDefMode);
			attributeXml.SetValue(Xml.DataSourceName, attributeDef.DataSourceName);
			attributeXml.SetValue(Xml.LookupListName, attributeDef.LookupListName);
			attributeXml.SetValue(Xml.Cardinality, attributeDef.Cardinality.ToString());
			attributeXml.SetValue(Xml.IsUniqueInHierarchy, attributeDef.IsUniqueInHierarchy, false);
			attributeXml.SetValue(Xml.DataFunction, attributeDef.DataFunction);
			attributeXml.SetValue(Xml.RuntimeType, attributeDef.RuntimeType.ToString(), EntityAttributeRuntimeType.Default.ToString());
			attributeXml.SetValue(Xml.HistoryType, attributeDef.HistoryType.ToString(), EntityAttributeHistoryType.Default.ToString());

			if (attributeDef.DataFunctionParameters != null)
			{
				_parameterCollectionLoader.CreateInParentXml(attributeXml, "DataFunctionParameters", attributeDef.DataFunctionParameters);
			}

			// The calculated setting is wrapped in a new Settings element, the shape CreateFromXml
			// looks for.
			if (attributeDef.CalculatedSetting != null)
			{
				var calculatedSettingLoader = new CalculatedSettingLoader(null);
				
				var settingsXml = new XElement(Xml.Settings);
				settingsXml.Add(calculatedSettingLoader.CreateXml(attributeDef.CalculatedSetting));
				attributeXml.Add(settingsXml);
			}

			// One default is written as a bare DefaultValue element, and two or more go inside a
			// DefaultValues wrapper. Both shapes are accepted on reading, so either one returns
			// the same count. A null or empty list writes nothing.
			if (attributeDef.DefaultValues != null && attributeDef.DefaultValues.Count > 0)
			{
				var defaultValueLoader = new DefaultValueLoader();

				if (attributeDef.DefaultValues.Count == 1)
				{
					attributeXml.Add(defaultValueLoader.CreateXml(attributeDef.DefaultValues.First()));
				}
				else
				{
					var defaultValuesXml = new XElement(Xml.DefaultValues);

					foreach (var defaultValue in attributeDef.DefaultValues)
					{
						defaultValuesXml.Add(defaultValueLoader.CreateXml(defaultValue));
					}
					attributeXml.Add(defaultValuesXml);
				}
			}

			if (attributeDef.DateDiff != null)
			{
				var dateDiffXml = attributeDef.DateDiff.Properties.CreateXml(Xml.Attribute);
				attributeXml.Add(dateDiffXml);
			}
			return attributeXml;
		}

		/// <summary>
		/// Converts each direct Attribute child through CreateFromXml.
		/// </summary>
		public List<EntityDefAttribute> CreateListFromXml(XElement entityDefAttributesXml)
		{
			return entityDefAttributesXml.Elements(Xml.Attribute)
				.ToList(CreateFromXml);
		}

		/// <summary>
		/// Wraps the CreateXml output of every definition in one Attributes element; an empty
		/// sequence gives an empty Attributes element.
		/// </summary>
		public XElement CreateListXml(IEnumerable<EntityDefAttribute> entityDefAttributes)
		{
			return new XElement(Xml.Attributes, entityDefAttributes.Select(CreateXml));
		}

		/// <summary>
		/// Element names used by CreateXml and the list helpers; CreateFromXml spells the same
		/// names as literals.
		/// </summary>
		public static class Xml
		{
			public const string Attribute = "Attribute";
			public const string Attributes = "Attributes";
			public const string Name = "Name";
			public const string DataType = "DataType";
			public const string Label = "Label";
			public const string Description = "Description";
			public const string IsInherited = "IsInherited";
			public const string IsConfigurable = "IsConfigurable";
			public const string IsUniqueInHierarchy = "IsUniqueInHierarchy";
			public const string IsRequired = "IsRequired";
			public const string LinkedEntityDef = "LinkedEntityDef";
			public const string MaxLength = "MaxLength";
			public const string DefaultValue = "DefaultValue";
			public const string DefaultValues = "DefaultValues";
			public const string Settings = "Settings";
			public const string LinkedEntityDefMode = "LinkedEntityDefMode";
			public const string LookupListName = "LookupListName";
			public const string DataSourceName = "DataSourceName";
			public const string Template = "Template";
			public const string Cardinality = "Cardinality";
			public const string ReferenceType = "ReferenceType";
			public const string Type = "Type";
			public const string DataFunction = "DataFunction";
			public const string RuntimeType = "RuntimeType";
			public const string IsSearchable = "IsSearchable";
			public const string IsSortable = "IsSortable";
			public const string IsPersisted = "IsPersisted";
			public const string DateDiff = "Attribute.DateDiff";
			public const string HistoryType = "HistoryType";
		}
	}
}
