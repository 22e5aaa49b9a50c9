/*
 * Reads and writes an EntityTransform as XML. createFromXml fills the object from an element after
 * the base class has read the common resource settings, and createXml writes the same layout back
 * after the base output. Source and Target become EntityTransformEntity objects, and each
 * AttributeMap Item becomes an EntityTransformAttributeMapItem with its own script settings, block
 * script, TransformWhen conditions, auto-number settings and default values. Script settings,
 * block scripts and conditions are handed to ScriptSettingsLoader, the shared BlockScriptLoader
 * and ConditionalLoader, which decide their XML shape. Both methods use the same value names, so a
 * name changed in one must change in the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.blockscript.loader;

namespace alnevan.galnelio.entity.loader
{
	public class EntityTransformLoader : AppResourceLoaderBase<EntityTransform>
	{

		/// <summary>
		/// One BlockScriptLoader is shared by every instance of this loader. It is created once in
		/// the static constructor and used by both methods for TransformBlockScript.
		/// </summary>
		private static BlockScriptLoader _blockScriptLoader;

		/// <summary>
		/// The two names given to the base loader are the singular and plural forms for this
		/// resource type.
		/// </summary>
		public EntityTransformLoader()
			: base("EntityTransform", "EntityTransforms")
		{

		}

		static EntityTransformLoader()
		{
			_blockScriptLoader = new BlockScriptLoader();
		}

		protected override void createFromXml(XElement entityTransformXml, EntityTransform entityTransform)
		{
			// The base class reads the shared resource fields first, and the rest of this method
			// adds only the transform-specific values.
			base.createFromXml(entityTransformXml, entityTransform);

			// The XML name OneToManyGroupingAttribute fills the OneToManyGroupingElement property,
			// and createXml writes it back under the same XML name, so the two differing names
			// must stay paired.
			entityTransform.OneToManyGroupingElement = entityTransformXml.GetString("OneToManyGroupingAttribute");
			// OneToOne is the fallback handed to EnumHelper.Parse when the Cardinality text does
			// not give a value.
			entityTransform.Cardinality = EnumHelper<Cardinality>.Parse(entityTransformXml.GetString("Cardinality"), Cardinality.OneToOne);

			XElement sourceXml = entityTransformXml.Element("Source");
			// Without a Source element, Source keeps the value the object started with. Only
			// EntityDef and Origin are read for the source side, unlike Target.
			if (sourceXml != null)
			{
				var source = new EntityTransformEntity
				{
					EntityDef = sourceXml.GetString("EntityDef"),
					Origin = sourceXml.GetEnum<EntityTransformEntityOrigin>("Origin", EntityTransformEntityOrigin.Default)
				};
				entityTransform.Source = source;
			}

			XElement targetXml = entityTransformXml.Element("Target");
			// Target also carries AttributePrefix, DataSource and LoadEntityDefaults.
			// LoadEntityDefaults falls back to BooleanType.True, so loading entity defaults is on
			// unless the XML gives another value.
			if (targetXml != null)
			{
				var target = new EntityTransformEntity
				{
					EntityDef = targetXml.GetString("EntityDef"),
					AttributePrefix = targetXml.GetString("AttributePrefix"),
					DataSource = targetXml.GetString("DataSource"),
					LoadEntityDefaults = EnumHelper<BooleanType>.Parse(targetXml.GetString("LoadEntityDefaults"), BooleanType.True),
					Origin = targetXml.GetEnum<EntityTransformEntityOrigin>("Origin", EntityTransformEntityOrigin.Default)
				};
				entityTransform.Target = target;
			}

			// One ScriptSettingsLoader serves both the transform-level PlatformScript and every
			// map item's PlatformScript below.
			var booleanXmlLoader = new ScriptSettingsLoader();

			entityTransform.PlatformScript = booleanXmlLoader.CreateFromParentXml(entityTransformXml, "PlatformScript");


			// AttributeMap list
			XElement attributeMapXml = entityTransformXml.Element("AttributeMap");

			// With no AttributeMap element, AttributeMap stays as the object created it. The Add
			// call below needs AttributeMap to already be a list.
			if (attributeMapXml != null)
			{
				// Each Item child becomes one map entry, appended in document order, so the item
				// order in the XML is the order in AttributeMap.
				foreach (XElement xmlAttribMap in attributeMapXml.Elements("Item"))
				{
					EntityTransformAttributeMapItem attribMap = new EntityTransformAttributeMapItem
					{
						SourceAttribute = xmlAttribMap.GetString("SourceAttribute"),
						TargetAttribute = xmlAttribMap.GetString("TargetAttribute"),
						Transform = xmlAttribMap.GetString("Transform"),
						AttributeTemplate = xmlAttribMap.GetString("AttributeTemplate"),
						AlwaysDefault = xmlAttribMap.GetBool("AlwaysDefault"),
                        Operation = xmlAttribMap.GetEnum<EntityAttributeTransformOperationType>("Operation", EntityAttributeTransformOperationType.Default),
						AppendFormat = xmlAttribMap.GetString("AppendFormat")
					};

					// Both script loaders look for the named child under the item itself, so a
					// PlatformScript here belongs to this mapping only and is separate from the
					// transform-level one.
					attribMap.PlatformScript = booleanXmlLoader.CreateFromParentXml(xmlAttribMap, "PlatformScript");
					attribMap.TransformBlockScript = _blockScriptLoader.CreateFromParentXml(xmlAttribMap, "TransformBlockScript");

					XElement whenXml = xmlAttribMap.Element("TransformWhen");

					// TransformWhen is left unset when the element is absent, and createXml writes
					// it back only when the list has at least one entry.
					if (whenXml != null)
					{
						var whenLoader = new ConditionalLoader();
						attribMap.TransformWhen = whenLoader.CreateListFromXml(whenXml);
					}

					XElement autoNumberSettingXml = xmlAttribMap.Element("AutoNumberSettings");

					// Only AssignIfNew is read. An AutoNumberSettings element without it still
					// creates the settings object, holding BooleanType.Default.
					if (autoNumberSettingXml != null)
					{
						BooleanType assignIfNew = autoNumberSettingXml.GetEnum<BooleanType>("AssignIfNew", BooleanType.Default);
                        attribMap.AutoNumberSettings = new EntityTransformAttributeMapItemAutoNumberSettings()
						{
							AssignIfNew = assignIfNew
						};
					}

					IEnumerable<XElement> defaultValuesXml = xmlAttribMap.Elements("DefaultValue");

					// Each DefaultValue is read through its first child element, whose name picks
					// which default property is set. Several DefaultValue elements can fill
					// different kinds, and a later one of the same kind replaces an earlier one.
					// For example, DefaultValue/DefaultText followed by DefaultValue/DefaultNumber
					// sets both DefaultText and DefaultNumber.
					foreach (var defaultValueXml in defaultValuesXml)
					{
						XElement finalDefaultValueXml = defaultValueXml.Elements().FirstOrDefault();

						if (finalDefaultValueXml == null)
						{
							// An empty DefaultValue ends the loop, so no DefaultValue element
							// after it is read.
							break;
						}
						// A first child whose name matches none of the five kinds below is passed
						// over without error, and the loop moves on.
						if (finalDefaultValueXml.Name.LocalName == "DefaultDate")
						{
							// For DefaultDate the offset unit falls back to Day, while
							// DefaultDateTime below falls back to None.
							attribMap.DefaultDate = new EntityTransformAttributeDefaultDate
							{
								SourceType = EnumHelper<EntityTransformAttributeDateSourceType>.Parse(finalDefaultValueXml.GetString("SourceType"), EntityTransformAttributeDateSourceType.Default),
								Offset = EnumHelper<EntityTransformAttributeDateOffsetEnum>.Parse(finalDefaultValueXml.GetString("OffsetEnum"), EntityTransformAttributeDateOffsetEnum.Day),
								OffsetValue = finalDefaultValueXml.GetLong("OffsetValue"),
								OffsetValueAttribute = finalDefaultValueXml.GetString("OffsetValueAttribute")
							};

						}
						else if (finalDefaultValueXml.Name.LocalName == "DefaultDateTime")
						{
							attribMap.DefaultDateTime = new EntityTransformAttributeDefaultDateTime
							{
								SourceType = EnumHelper<EntityTransformAttributeDateSourceType>.Parse(finalDefaultValueXml.GetString("SourceType"), EntityTransformAttributeDateSourceType.Default),
								Offset = EnumHelper<EntityTransformAttributeDateOffsetEnum>.Parse(finalDefaultValueXml.GetString("OffsetEnum"), EntityTransformAttributeDateOffsetEnum.None),
								OffsetValue = finalDefaultValueXml.GetLong("OffsetValue"),
								OffsetValueAttribute = finalDefaultValueXml.GetString("OffsetValueAttribute")

							};
						}
						else if (finalDefaultValueXml.Name.LocalName == "DefaultText")
						{
							attribMap.DefaultText = new EntityTransformAttributeDefaultText
							{
								Text = finalDefaultValueXml.GetString("Text")
							};
						}
						else if (finalDefaultValueXml.Name.LocalName == "DefaultNumber")
						{
							attribMap.DefaultNumber = new EntityTransformAttributeDefaultNumber
							{
								Number = finalDefaultValueXml.GetDecimal("Number")
							};
						}
						else if (finalDefaultValueXml.Name.LocalName == "DefaultBoolean")
						{
							attribMap.DefaultBoolean = new EntityTransformAttributeDefaultBoolean
							{
								Boolean = finalDefaultValueXml.GetBool("Boolean")
							};
						}
					}
					// Finally add item to list
					entityTransform.AttributeMap.Add(attribMap);
				}
			}
		}


		/// <summary>
		/// Writes the transform in the layout createFromXml reads, after the base class has written
		/// the common resource fields.
		/// </summary>
		protected override void createXml(EntityTransform entityTransform, XElement entityTransformXml)
		{
			// Generate Base XML
			base.createXml(entityTransform, entityTransformXml);

           
            // Start
			entityTransformXml.SetValue("OneToManyGroupingAttribute", entityTransform.OneToManyGroupingElement);
			// Cardinality is written by its enum name, and the reader parses it back with
			// EnumHelper.
			entityTransformXml.SetValue("Cardinality", entityTransform.Cardinality.ToString());

			if (entityTransform.Source != null)
			{
				var sourceXml = new XElement("Source");
				sourceXml.SetValue("EntityDef", entityTransform.Source.EntityDef);
				sourceXml.SetValue("Origin", entityTransform.Source.Origin, EntityTransformEntityOrigin.Default);
				entityTransformXml.Add(sourceXml);
			}

			if (entityTransform.Target != null)
			{
				var targetXml = new XElement("Target");
				targetXml.SetValue("EntityDef", entityTransform.Target.EntityDef);
				targetXml.SetValue("AttributePrefix", entityTransform.Target.AttributePrefix);
				targetXml.SetValue("DataSource", entityTransform.Target.DataSource);
				targetXml.SetValue("LoadEntityDefaults", entityTransform.Target.LoadEntityDefaults.ToString());
				targetXml.SetValue("Origin", entityTransform.Target.Origin, EntityTransformEntityOrigin.Default);
				entityTransformXml.Add(targetXml);
			}

			// As on the read side, one ScriptSettingsLoader writes the transform-level
			// PlatformScript and each item's PlatformScript.
			var booleanLoader = new ScriptSettingsLoader();
			booleanLoader.CreateInParentXml(entityTransformXml, "PlatformScript", entityTransform.PlatformScript);

			// A null or empty map writes no AttributeMap element, so reading the result back
			// leaves the object's initial list untouched.
			if (entityTransform.AttributeMap != null && entityTransform.AttributeMap.Count > 0)
			{
				// AttributeMap list
				var attributeMapXml = new XElement("AttributeMap");

				foreach (var attribMap in entityTransform.AttributeMap)
				{
					var xmlAttribMap = new XElement("Item");
					xmlAttribMap.SetValue("SourceAttribute", attribMap.SourceAttribute);
					xmlAttribMap.SetValue("TargetAttribute", attribMap.TargetAttribute);
					xmlAttribMap.SetValue("Transform", attribMap.Transform);
					xmlAttribMap.SetValue("AttributeTemplate", attribMap.AttributeTemplate);
					xmlAttribMap.SetValue("AlwaysDefault", attribMap.AlwaysDefault, false);
                    xmlAttribMap.SetValue("Operation", attribMap.Operation, EntityAttributeOperationType.Default);
					xmlAttribMap.SetValue("AppendFormat", attribMap.AppendFormat);
					booleanLoader.CreateInParentXml(xmlAttribMap, "PlatformScript", attribMap.PlatformScript);
					_blockScriptLoader.CreateInParentXml(xmlAttribMap, "TransformBlockScript", attribMap.TransformBlockScript);


					// TransformWhen is written only when it has entries, so an empty list and a
					// null list look the same in the XML.
					if (attribMap.TransformWhen != null && attribMap.TransformWhen.Any())
					{
						var ConditionalLoader = new ConditionalLoader();
						var whenXml = ConditionalLoader.CreateXmlFromList(attribMap.TransformWhen, "TransformWhen");
						xmlAttribMap.Add(whenXml);
					}

					if (attribMap.AutoNumberSettings != null)
					{
						var autoNumberSettingXml = new XElement("AutoNumberSettings");
						autoNumberSettingXml.SetValue("AssignIfNew", attribMap.AutoNumberSettings.AssignIfNew, BooleanType.Default);
						xmlAttribMap.Add(autoNumberSettingXml);
					}

					// At most one DefaultValue is written per item, picked in the order Date,
					// DateTime, Text, Number, Boolean. If an item holds both DefaultText and
					// DefaultNumber, only DefaultText is written, and reading the XML back leaves
					// DefaultNumber unset.
					if (attribMap.DefaultDate != null)
					{
						var defaultValueXml = new XElement("DefaultValue");

						var defaultValueDetails = new XElement("DefaultDate");
						defaultValueDetails.SetValue("SourceType", attribMap.DefaultDate.SourceType.ToString());
						defaultValueDetails.SetValue("OffsetEnum", attribMap.DefaultDate.Offset.ToString());
						// OffsetValue is written as text through ToString and read back with
						// GetLong.
						defaultValueDetails.SetValue("OffsetValue", attribMap.DefaultDate.OffsetValue.ToString());
						defaultValueDetails.SetValue("OffsetValueAttribute", attribMap.DefaultDate.OffsetValueAttribute);
						defaultValueXml.Add(defaultValueDetails);
						xmlAttribMap.Add(defaultValueXml);
					}
					else if (attribMap.DefaultDateTime != null)
					{
						var defaultValueXml = new XElement("DefaultValue");

						var defaultValueDetails = new XElement("DefaultDateTime");
						defaultValueDetails.SetValue("SourceType", attribMap.DefaultDateTime.SourceType.ToString());
						defaultValueDetails.SetValue("OffsetEnum", attribMap.DefaultDateTime.Offset.ToString());
						defaultValueDetails.SetValue("OffsetValue", attribMap.DefaultDateTime.OffsetValue.ToString());
						defaultValueDetails.SetValue("OffsetValueAttribute", attribMap.DefaultDateTime.OffsetValueAttribute);
						defaultValueXml.Add(defaultValueDetails);
						xmlAttribMap.Add(defaultValueXml);
					}
					else if (attribMap.DefaultText != null)
					{
						var defaultValueXml = new XElement("DefaultValue");

						var defaultValueDetails = new XElement("DefaultText");
						defaultValueDetails.SetValue("Text", attribMap.DefaultText.Text);
						defaultValueXml.Add(defaultValueDetails);
						xmlAttribMap.Add(defaultValueXml);
					}
					else if (attribMap.DefaultNumber != null)
					{
						var defaultValueXml = new XElement("DefaultValue");

						var defaultValueDetails = new XElement("DefaultNumber");
						defaultValueDetails.SetValue("Number", attribMap.DefaultNumber.Number, decimal.Zero);
						defaultValueXml.Add(defaultValueDetails);
						xmlAttribMap.Add(defaultValueXml);
					}
					else if (attribMap.DefaultBoolean != null)
					{
						var defaultValueXml = new XElement("DefaultValue");

						var defaultValueDetails = new XElement("DefaultBoolean");
						defaultValueDetails.SetValue("Boolean", attribMap.DefaultBoolean.Boolean, false);
						defaultValueXml.Add(defaultValueDetails);
						xmlAttribMap.Add(defaultValueXml);
					}
					// Items are added in AttributeMap order, which is the order createFromXml
					// restores.
					attributeMapXml.Add(xmlAttribMap);
				}

				// Finally add map list
				entityTransformXml.Add(attributeMapXml);
			}
		}

	}
}
