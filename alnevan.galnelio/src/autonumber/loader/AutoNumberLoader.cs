/*
 * Converts AutoNumber configurations to and from XML element trees. createFromXml fills an
 * existing instance: first its Key, then the scalar fields by name, then the optional Tokens,
 * prefix and suffix DependencyPath lists, and DependencyRelationships. createXml writes the same
 * fields back, but adds a collection wrapper only when that collection has items. Both methods do
 * nothing when the AutoNumber is null. EntityKeyLoader handles the key and
 * DependencyRelationshipLoader handles the relationships, and the element names given to the base
 * constructor are the ones EntityAutoNumberConfigurationLoader walks.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;

namespace alnevan.galnelio.autonumber.loader
{
    /// <summary>
    /// Loader for <see cref="AutoNumber"/> instances.
    /// </summary>
    /// <seealso cref="alnevan.galnelio.loader.LoaderBase&lt;alnevan.galnelio.autonumber.AutoNumber&gt;" />
    public class AutoNumberLoader : LoaderBase<AutoNumber>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AutoNumberLoader"/> class.
        /// </summary>
        public AutoNumberLoader()
            :
            base("AutoNumberConfiguration", "AutoNumberConfigurations")
        {

        }

        /// <summary>
        /// Creates an <see cref="AutoNumber" /> instance from the provided XML. 
        /// </summary>
        /// <param name="autoNumberConfigXml">The AutoNumberConfiguration XElement. </param>
        /// <param name="autoNumberConfig">The automatic number configuration.</param>
        protected override void createFromXml(XElement autoNumberConfigXml, AutoNumber autoNumberConfig)
        {
            // A null target means there is nothing to fill, so the method returns before reading
            // any element and before creating any child loader.
            if (autoNumberConfig == null)
            {
                return;
            }

            // A new key loader is made on every call, but it is only used when a Key child exists.
            EntityKeyLoader entityKeyLoader = new EntityKeyLoader(); 
            XElement keyXml = autoNumberConfigXml.Element("Key"); 
            // With no Key child the configuration still gets a new empty EntityKey, so Key is
            // replaced in both branches and never keeps a value set before this call.
            if (keyXml != null)
            {
                autoNumberConfig.Key = entityKeyLoader.CreateFromXml(keyXml);
            }
            else
            {
                autoNumberConfig.Key = new alnevan.galnelio.entity.EntityKey(); 
            }

            // Scalar fields are looked up by name through the utility extension methods, so their
            // order in the XML does not matter and need not match the order createXml writes them
            // in.
            autoNumberConfig.AllowDuplicates = autoNumberConfigXml.GetBool("AllowDuplicates");
            autoNumberConfig.EntityDefAttributeName = autoNumberConfigXml.GetString("EntityDefAttributeName");
            autoNumberConfig.EntityDefName = autoNumberConfigXml.GetString("EntityDefName");
            autoNumberConfig.CurrentValue = autoNumberConfigXml.GetLong("CurrentValue");
            autoNumberConfig.Prefix = autoNumberConfigXml.GetString("Prefix");
            autoNumberConfig.PrefixConditional = autoNumberConfigXml.GetString("PrefixConditional");
            autoNumberConfig.ShareNumberInChildPartitions = autoNumberConfigXml.GetBool("ShareNumberInChildPartitions");
            autoNumberConfig.StartingNumber = autoNumberConfigXml.GetLong("StartingNumber");
            autoNumberConfig.Suffix = autoNumberConfigXml.GetString("Suffix");
            autoNumberConfig.SuffixConditional = autoNumberConfigXml.GetString("SuffixConditional");
            autoNumberConfig.Type = autoNumberConfigXml.GetString("Type");
            // Width is the only read here that passes an extra argument, 6; every other read takes
            // whatever the extension returns when the name is absent.
            autoNumberConfig.Width = autoNumberConfigXml.GetLong("Width",6);
            autoNumberConfig.ListName = autoNumberConfigXml.GetString("ListName");
            autoNumberConfig.Label = autoNumberConfigXml.GetString("Label");
            autoNumberConfig.UseParentAsSeed = autoNumberConfigXml.GetBool("UseParentAsSeed");
            autoNumberConfig.ParentEntityAttribute = autoNumberConfigXml.GetString("ParentEntityAttribute");
            autoNumberConfig.ValidationRegularExpression = autoNumberConfigXml.GetString("ValidationRegularExpression");
            autoNumberConfig.ValidationLabel = autoNumberConfigXml.GetString("ValidationLabel"); 

            // Tokens are optional, and with no Tokens child the collection is left exactly as it
            // was.
            XElement tokensXml = autoNumberConfigXml.Element("Tokens");
            if (tokensXml != null)
            {
                // Each Token child becomes one AttributeToken, in document order, and is appended
                // to the existing Tokens collection rather than replacing it, so two Token
                // children add two entries after any already present.
                foreach (XElement tokenXml in tokensXml.Elements("Token"))
                {
                    alnevan.galnelio.configuration.AttributeToken attributeToken = new alnevan.galnelio.configuration.AttributeToken();
                    attributeToken.Value = tokenXml.GetString("Value");
                    attributeToken.Label = tokenXml.GetString("Label");
                    autoNumberConfig.Tokens.Add(attributeToken); 
                }
            }

            // Each prefix dependency path is the text of one DependencyPath child, taken as is
            // with no trimming or checking here.
            XElement prefixDependencyPathsXml = autoNumberConfigXml.Element("PrefixDependencyPaths");
            if (prefixDependencyPathsXml != null)
            {
                foreach (XElement dependencyPathXml in prefixDependencyPathsXml.Elements("DependencyPath"))
                {
                    autoNumberConfig.PrefixDependencyPaths.Add(dependencyPathXml.Value);
                }
            }

            // Suffix paths follow the same pattern into SuffixDependencyPaths, and an element with
            // no DependencyPath children adds nothing.
            XElement suffixDependencyPathsXml = autoNumberConfigXml.Element("SuffixDependencyPaths");
            if (suffixDependencyPathsXml != null)
            {
                foreach (XElement dependencyPathXml in suffixDependencyPathsXml.Elements("DependencyPath"))
                {
                    autoNumberConfig.SuffixDependencyPaths.Add(dependencyPathXml.Value);
                }
            }

            XElement dependencyRelationshipsXml = autoNumberConfigXml.Element("DependencyRelationships");
            if (dependencyRelationshipsXml != null)
            {
                // The result replaces DependencyRelationships only when it is non-null and has at
                // least one item, so an empty DependencyRelationships element leaves the earlier
                // list in place.
                DependencyRelationshipLoader loader = new DependencyRelationshipLoader();
                var autoNumberConfigurations = loader.CreateListFromXml(dependencyRelationshipsXml);
                if (autoNumberConfigurations != null && autoNumberConfigurations.Any())
                {
                    // ToList stores a List copy of the sequence; Any above has already enumerated
                    // it once.
                    autoNumberConfig.DependencyRelationships = autoNumberConfigurations.ToList();
                }
            }
        }


        /// <summary>
        /// Creates the XML for a <see cref="AutoNumber" /> instance.
        /// </summary>
        /// <param name="autoNumberConfig">The automatic number configuration.</param>
        /// <param name="autoNumberConfigXml">The AutoNumberConfiguration XElement. </param>
        protected override void createXml(AutoNumber autoNumberConfig, XElement autoNumberConfigXml)
        {
            // Same guard as when reading: a null configuration adds nothing to the element.
            if (autoNumberConfig == null)
            {
                return;
            }

            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
               // The key element is added unconditionally and before anything else this method
               // writes.
               autoNumberConfigXml.Add(entityKeyLoader.CreateXml(autoNumberConfig.Key));
     
            // The three boolean fields pass an extra false argument, unlike the string and number
            // fields. ValidationLabel is written before ValidationRegularExpression, the reverse
            // of the read order, which is harmless because reads go by name.
            autoNumberConfigXml.SetValue("AllowDuplicates", autoNumberConfig.AllowDuplicates, false);
            autoNumberConfigXml.SetValue("EntityDefAttributeName", autoNumberConfig.EntityDefAttributeName);
            autoNumberConfigXml.SetValue("EntityDefName", autoNumberConfig.EntityDefName);
            autoNumberConfigXml.SetValue("CurrentValue", autoNumberConfig.CurrentValue);          
            autoNumberConfigXml.SetValue("Prefix", autoNumberConfig.Prefix);
            autoNumberConfigXml.SetValue("PrefixConditional", autoNumberConfig.PrefixConditional);
            autoNumberConfigXml.SetValue("ShareNumberInChildPartitions", autoNumberConfig.ShareNumberInChildPartitions, false);
            autoNumberConfigXml.SetValue("StartingNumber", autoNumberConfig.StartingNumber);
            autoNumberConfigXml.SetValue("Suffix", autoNumberConfig.Suffix);
            autoNumberConfigXml.SetValue("SuffixConditional", autoNumberConfig.SuffixConditional);
            autoNumberConfigXml.SetValue("Type", autoNumberConfig.Type);
            autoNumberConfigXml.SetValue("Width", autoNumberConfig.Width);
            autoNumberConfigXml.SetValue("ListName", autoNumberConfig.ListName);
            autoNumberConfigXml.SetValue("Label", autoNumberConfig.Label);
            autoNumberConfigXml.SetValue("UseParentAsSeed", autoNumberConfig.UseParentAsSeed, false);
            autoNumberConfigXml.SetValue("ParentEntityAttribute", autoNumberConfig.ParentEntityAttribute);
            autoNumberConfigXml.SetValue("ValidationLabel", autoNumberConfig.ValidationLabel);
            autoNumberConfigXml.SetValue("ValidationRegularExpression", autoNumberConfig.ValidationRegularExpression);

            // Collections are written only when non-null and non-empty, so an empty Tokens list
            // produces no Tokens element. Reading that back leaves Tokens untouched, so an empty
            // list and a missing one round-trip the same way.
            if (autoNumberConfig.Tokens != null && autoNumberConfig.Tokens.Any())
            {
                XElement tokensXml = new XElement("Tokens"); 
                foreach (var token in autoNumberConfig.Tokens)
                {
                    // Each token becomes a Token element carrying Label and Value, the two names
                    // createFromXml reads back.
                    XElement tokenXml = new XElement("Token");
                    tokenXml.SetValue("Label", token.Label);
                    tokenXml.SetValue("Value", token.Value);
                    tokensXml.Add(tokenXml);
                }

                autoNumberConfigXml.Add(tokensXml);                
            }

            if (autoNumberConfig.PrefixDependencyPaths != null && autoNumberConfig.PrefixDependencyPaths.Any())
            {
                // Each path string becomes the text of one DependencyPath child, in list order,
                // mirroring what the reader expects under PrefixDependencyPaths.
                XElement prefixConditionalPathsXml = new XElement("PrefixDependencyPaths");
                foreach (var path in autoNumberConfig.PrefixDependencyPaths)
                {
                    XElement dependencyPath = new XElement("DependencyPath");
                    dependencyPath.SetValue(path);
                    prefixConditionalPathsXml.Add(dependencyPath);
                }

                autoNumberConfigXml.Add(prefixConditionalPathsXml);
            }

            if (autoNumberConfig.SuffixDependencyPaths != null && autoNumberConfig.SuffixDependencyPaths.Any())
            {
                // Suffix paths mirror the prefix block, under SuffixDependencyPaths.
                XElement suffixConditionalPathsXml = new XElement("SuffixDependencyPaths");
                foreach (var path in autoNumberConfig.SuffixDependencyPaths)
                {
                    XElement dependencyPath = new XElement("DependencyPath");
                    dependencyPath.SetValue(path);
                    suffixConditionalPathsXml.Add(dependencyPath);
                }

                autoNumberConfigXml.Add(suffixConditionalPathsXml);
            }

            if (autoNumberConfig.DependencyRelationships != null && autoNumberConfig.DependencyRelationships.Any())
            {
                // The relationship XML comes from DependencyRelationshipLoader.CreateListXml and
                // is added as returned; when reading, the code looks for a child named
                // DependencyRelationships.
                DependencyRelationshipLoader loader = new DependencyRelationshipLoader();
                autoNumberConfigXml.Add(loader.CreateListXml(autoNumberConfig.DependencyRelationships));
            }
        }
    }
}
