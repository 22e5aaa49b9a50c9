/*
 * Exercises the client library's entity model, XML loaders, entity packing, conditions, parameters
 * and logging with xUnit, then drives its controllers against a server held by a shared fixture.
 * The first class builds one sample order with a shared child line. A common assertion helper
 * checks that the order survives every serialization route: packed and element-form entity set
 * XML, string helpers, hub entity data and copying. A table of XML snippets pairs each with a
 * read-then-write lambda, and one theory checks each pair with a recursive containment comparison.
 * The second class sets canned command results on the fixture's server, blocks on callback-based
 * controller calls and inspects the requests the server recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.data;
using alnevan.galnelio.data.builder;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.state.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entity.loader.pack;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.common;
using alnevan.galnelio.entity.data.state;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.save;
using Xunit;
using PackVersion = alnevan.galnelio.entity.loader.pack.Version;

namespace alnevan.galnelio.Tests
{
    /// <summary>
    /// These tests need no server and each builds its own objects. The Logger test is the
    /// exception: it registers a listener on the global Logger and removes it again in a finally
    /// block.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// Builds a fresh order on each call, so callers never share state. It holds one attribute
        /// of each data type the assertions cover. The child line is added twice to one EntitySet,
        /// which lets round-trip tests check that a shared child comes back as one object rather
        /// than two equal copies. Only Due is marked Modified, and HubEntity_ConvertsBothWays
        /// relies on that when it expects exactly one modified attribute name.
        /// </summary>
        private static Entity sampleEntity()
        {
            // assertSampleEntity checks this child key verbatim. Qty is set through the integer
            // setter and is expected back as a long, 4L.
            var child = new Entity("App.Line", new EntityKey("d1|3|11|1|5"), "c-line") { Label = "Line 1" };
            child.SetValueInteger("Qty", 4);

            var entity = new Entity("App.Order", new EntityKey("d1|3|42|2|7"), "c-order")
            {
                Label = "Order 42",
                EntityDefLabel = "Order",
                SourceApp = "App",
                EntityType = EntityType.Document
            };
            // The angle brackets and ampersand force every XML route to escape this text and
            // restore it exactly.
            entity.SetValueText("Name", "Crane <A&B>");
            // assertSampleEntity reads Count untyped through GetAttributeValue and compares it
            // with 12L. The boxed value must therefore be a long; a boxed int 12 would not be
            // equal.
            entity.SetValueInteger("Count", 12);
            entity.SetValueNumber("Total", 1234.5m);
            // Price is added through AddAttribute with the Currency type rather than a typed
            // setter, and is later read back untyped as the decimal 99.95m.
            entity.AddAttribute("Price", EntityAttributeDataType.Currency, 99.95m);
            entity.SetValueBoolean("Open", true);
            // A UTC value marked Modified. Each round trip is checked for both the Utc kind and
            // this data state.
            entity.SetValueDateTime("Due", new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc)).DataState = DataState.Modified;
            entity.SetValueGuid("Guid", new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"));
            // An XElement value. After loading, only its a attribute is checked.
            entity.AddAttribute("Doc", EntityAttributeDataType.Xml, XElement.Parse("<Doc a=\"1\"><B/></Doc>"));
            var lines = new EntitySet();
            lines.AddEntity(child);
            // The same child instance is added a second time, which the Assert.Same in
            // assertSampleEntity depends on.
            lines.AddEntity(child);
            entity.SetValueEntity("Lines", lines);
            // ExternalRefs and HubPath stay out of assertSampleEntity because the pack test
            // expects only PackVersion.Two to carry them.
            entity.ExternalRefs.Add(new EntityExternalRef { AppId = "ext", Id = "E-1" });
            entity.HubPath("hub/orders");
            return entity;
        }

        /// <summary>
        /// Shared checks for every route that reproduces sampleEntity. ExternalRefs and HubPath are
        /// left to the callers, since not every route is expected to keep them.
        /// </summary>
        private static void assertSampleEntity(Entity entity)
        {
            Assert.Equal("App.Order", entity.EntityDef);
            Assert.Equal("d1|3|42|2|7", entity.Key.ToString());
            Assert.Equal("c-order", entity.ClientId);
            Assert.Equal("Order 42", entity.Label);
            Assert.Equal(EntityType.Document, entity.EntityType);
            Assert.Equal("Crane <A&B>", entity.GetValueText("Name"));
            // Compares with the long 12L because the untyped value must come back boxed as a long.
            Assert.Equal(12L, entity.GetAttributeValue("Count"));
            Assert.Equal(1234.5m, entity.GetValueNumber("Total", 0m));
            Assert.Equal(99.95m, entity.GetAttributeValue("Price"));
            Assert.True(entity.GetValueBoolean("Open"));
            var due = entity.GetValueDateTime("Due", DateTime.MinValue);
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc), due);
            Assert.Equal(DateTimeKind.Utc, due.Kind);
            Assert.Equal(DataState.Modified, entity.GetAttribute("Due").DataState);
            Assert.Equal(new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), entity.GetValueGuid("Guid", Guid.Empty));
            Assert.Equal("1", entity.GetValueXml("Doc").Attribute("a").Value);
            var lines = entity.GetValueEntityMultiple("Lines");
            Assert.Equal(2, lines.Count);
            // Assert.Same demands that the loaded set hold one object twice, so a loader must
            // resolve a repeated child to the instance it already built.
            Assert.Same(lines[0], lines[1]);
            Assert.Equal(4L, lines[0].GetValueInteger("Qty"));
            Assert.Equal("d1|3|11|1|5", lines[0].Key.ToString());
        }

        /// <summary>
        /// Runs once per pack version. The version scope is open only during CreateXml and the read
        /// happens outside it, so the reader has to take the version from the pack bytes
        /// themselves.
        /// </summary>
        [Theory]
        [InlineData(PackVersion.One)]
        [InlineData(PackVersion.Two)]
        public void EntitySetXml_PackedByDefault_RoundTrips(PackVersion version)
        {
            // Set-level values are filled in so they can be checked alongside the packed entities.
            // PageSize and PartitionName are set but not asserted.
            var entitySet = new EntitySet { Name = "Orders", PartitionName = "P", DataSourceName = "App.Orders", Page = 2, PageSize = 50, TotalRecords = 101 };
            entitySet.AddEntity(sampleEntity());
            // A removed entity that carries only a key, to check that Removed survives packing as
            // well.
            entitySet.Removed.Add(new Entity("App.Order", new EntityKey("d1|3|43|1|1")));

            XElement xml;
            // The using block limits the chosen pack version to this one CreateXml call.
            using (new EntityPackOptionsScope(version))
            {
                xml = new EntitySetLoader().CreateXml(entitySet);
            }
            // Packed form: a Pack attribute takes the place of the Entities element.
            Assert.NotNull(xml.Attribute("Pack"));
            Assert.Null(xml.Element("Entities"));
            // The first byte of the decoded pack must equal the version's numeric value, for
            // example (byte)PackVersion.Two when version is Two.
            Assert.Equal((byte)version, Base64.Decode(xml.Attribute("Pack").Value)[0]);

            // Reading xml.ToString() instead of the same XElement makes the load go through text,
            // so no object state can be shared with the writer.
            var loaded = new EntitySetLoader().CreateFromXml(XElement.Parse(xml.ToString()));
            Assert.Equal("Orders", loaded.Name);
            Assert.Equal("App.Orders", loaded.DataSourceName);
            Assert.Equal(2, loaded.Page);
            Assert.Equal(101, loaded.TotalRecords);
            Assert.Equal("d1|3|43|1|1", loaded.Removed.Single().Key.ToString());
            assertSampleEntity(loaded.Single());
            // Version One is expected to drop these values (null HubPath, zero refs). Version Two
            // keeps hub/orders and the one external ref that sampleEntity added.
            Assert.Equal(version == PackVersion.Two ? "hub/orders" : null, loaded.Single().HubPath());
            Assert.Equal(version == PackVersion.Two ? 1 : 0, loaded.Single().ExternalRefs.Count);
        }

        /// <summary>
        /// Element-form counterpart of the packed test. It also requires a second write of the
        /// loaded set to reproduce the first XML exactly.
        /// </summary>
        [Fact]
        public void EntitySetXml_ElementForm_RoundTripsWithReferences()
        {
            var entitySet = new EntitySet { DataSourceName = "App.Orders", Page = 1, PageSize = 10 };
            entitySet.AddEntity(sampleEntity());

            // With these ServiceOptions in scope the writer is expected to produce an Entities
            // element rather than a Pack attribute. The re-read and the second write also run
            // inside the scope, so all three steps use the same options.
            using (new ServiceOptionsScope(new ServiceOptions(true, false)))
            {
                var xml = new EntitySetLoader().CreateXml(entitySet);
                var entities = xml.Element("Entities").Elements("Entity").ToList();
                Assert.Single(entities);
                // the shared child is written once in full and then by its ReferenceId
                var lineXmls = xml.Descendants("Entity").Where(e => e.Attribute("EntityDef") == null).ToList();
                // Of the two line occurrences, exactly one Entity element lacks EntityDef, and
                // that element must carry a ReferenceId.
                Assert.Single(lineXmls);
                Assert.NotNull(lineXmls[0].Attribute("ReferenceId"));

                var loaded = new EntitySetLoader().CreateFromXml(XElement.Parse(xml.ToString()));
                assertSampleEntity(loaded.Single());
                Assert.Equal("App.Orders", loaded.DataSourceName);
                // XNode.DeepEquals compares names, attributes and content of the whole tree. The
                // second write must therefore reproduce every ReferenceId and value of the first.
                Assert.True(XNode.DeepEquals(xml, new EntitySetLoader().CreateXml(loaded)));
            }
        }

        /// <summary>
        /// Maps each sample XML string to a lambda that reads it with one loader and writes it
        /// straight back. The string is both the theory's data and the dictionary key used to find
        /// its lambda, so every key must be unique. Loaders whose constructors take an argument get
        /// null. Several samples carry escaped markup inside an attribute or element text, so that
        /// markup must survive as text. The EntityDefaultContext entry passes its root name to
        /// CreateXml.
        /// </summary>
        private static readonly Dictionary<string, Func<XElement, XElement>> _roundTrips = new Dictionary<string, Func<XElement, XElement>>
        {
            { "<Key Instance=\"2\" InstanceId=\"7\" PartitionId=\"3\" Id=\"42\" DomainKey=\"d1\"><CommunityKey Instance=\"1\" InstanceId=\"1\" PartitionId=\"9\" Id=\"5\" DomainKey=\"c\" /></Key>",
                x => { var l = new EntityKeyLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<EntityDefToken Name=\"T\" Path=\"Order.Name\" Token=\"{Name}\" Format=\"X\" />",
                x => { var l = new EntityDefTokenLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<CalculatedSetting Id=\"4\" CalculationType=\"Formula\" Formula=\"a+b\"><DataSourceParameters><Parameter Name=\"p\" Value=\"1\" /></DataSourceParameters><CalculatedTriggers><CalculatedTrigger LinkAttributeName=\"L\" TriggerAttributeName=\"T\" TriggerEntityDefName=\"App.X\" TriggerType=\"ChildAttribute\" /></CalculatedTriggers></CalculatedSetting>",
                x => { var l = new alnevan.galnelio.entity.data.calculated.loader.CalculatedSettingLoader(null); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<MoveEntity DomainKey=\"d\" EntityId=\"4\" TargetPartitionId=\"8\" />",
                x => { var l = new MoveEntityLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<DependencyRelationship DependentPath=\"a.b\" DependencyProviderPath=\"c.d\" />",
                x => { var l = new DependencyRelationshipLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<EntityHistoryEntry Action=\"Update\" CreatedDomainUserId=\"3\" Instance=\"2\"><EntityHistoryEntryDetails><EntityHistoryEntryDetail Attribute=\"Name\" IsLink=\"true\" LinkedEntityId=\"5\" NewValue=\"b\" PreviousValue=\"a\" /></EntityHistoryEntryDetails></EntityHistoryEntry>",
                x => { var l = new EntityHistoryLoader(null); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<SaveToListConflictResult DestinationFileExists=\"true\" DestinationPartition=\"4\" FileName=\"a.pdf\" LockState=\"&lt;State Id=&quot;1&quot; CurrentState=&quot;Locked&quot; /&gt;\" />",
                x => { var l = new SaveToListConflictResultLoader(null); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<DefaultEntitySetting DataSourceName=\"App.DS\" Type=\"DataSource\" InitialDefaultCount=\"2\" RemoveUnmodifiedInserts=\"true\"><DefaultEntity EntityDef=\"App.Order\"><Key PartitionId=\"3\" /></DefaultEntity></DefaultEntitySetting>",
                x => { var l = new DefaultEntitySettingsLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<Reference ClientId=\"r1\" Description=\"d\" IncludeOnSend=\"true\" OriginalInstanceId=\"5000000000\" ReferenceType=\"Link\" IsComposite=\"true\" Id=\"9\"><Key PartitionId=\"3\" Id=\"8\" /><CompositeReferenceItems><CompositeReferenceItem ClientId=\"i1\" DisplayOrder=\"2\" IncludeInComposite=\"true\" ReferenceOriginalInstanceId=\"6000000000\" /></CompositeReferenceItems></Reference>",
                x => { var l = new alnevan.galnelio.reference.loader.ReferenceLoader(null); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<ContextParameter AppName=\"App\" ViewName=\"V\" PartitionId=\"3\"><Parameter Name=\"x\" Value=\"1\" /></ContextParameter>",
                x => { var l = new alnevan.galnelio.context.loader.ContextParameterCollectionLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<SearchResultCriteria SearchText=\"crane\" IncludeHighlights=\"true\" />",
                x => { var l = new SearchResultCriteriaLoader(null); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<SearchResult MaxSearchScore=\"2.5\"><Highlights><Highlight AttributeLabel=\"Name\" AttributeName=\"Name\" SearchScore=\"1.5\"><Snippet>a &lt;b&gt;crane&lt;/b&gt;</Snippet></Highlight></Highlights></SearchResult>",
                x => { var l = new alnevan.galnelio.entity.data.searchresult.loader.SearchResultLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<EntityFilter ExcludeNonRecyclables=\"true\" IsActive=\"false\" InactiveState=\"Purged\" />",
                x => { var l = new EntityFilterLoader(null); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<LookupList Name=\"Colors\" Id=\"3\" AppName=\"App\" Label=\"Colors\"><LookupListValues><Value Value=\"r\" Label=\"Red\" DisplayOrder=\"1\" /><Value Value=\"g\" Label=\"Green\" DisplayOrder=\"2\" ParentValue=\"r\" /></LookupListValues></LookupList>",
                x => { var l = new alnevan.galnelio.entity.data.lookup.loader.LookupListLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<Attribute Name=\"Lines\" MaxLevel=\"2\" Alias=\"L\"><Attributes><Attribute Name=\"Qty\" /></Attributes><Order><Attribute Name=\"Qty\" Direction=\"DESC\" /></Order></Attribute>",
                x => { var l = new SelectLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<Attribute Name=\"Lines\"><SelectTemplate Name=\"LineTemplate\"><Attribute Name=\"Qty\" /></SelectTemplate></Attribute>",
                x => { var l = new SelectLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<Attribute Name=\"Total\" DataFunction=\"Sum\"><DataFunctionParameters><Parameter Name=\"Over\" DataType=\"Integer\" Value=\"3\" Path=\"Order.Lines\" /></DataFunctionParameters></Attribute>",
                x => { var l = new SelectLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<DataSourceSelectAutoNumber DataSourceName=\"App.DS\" FullSelectPath=\"Order.Number\"><DependencySelectPaths><DependencySelectPath DependentPath=\"a\" DependencyProviderPath=\"b\" /></DependencySelectPaths></DataSourceSelectAutoNumber>",
                x => { var l = new DataSourceSelectAutoNumberLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<DataSource Name=\"App.Orders\" Label=\"Orders\"><Permission Name=\"ReadOrders\" /><In Match.From=\"Order.Id\" Match.To=\"Line.Order\" Match.EntityDef=\"App.Line\" /><From><Entity Name=\"App.Order\" Alias=\"Order\" /></From><Order><Attribute Name=\"Order.Name\" Direction=\"DESC\" /></Order><EntityDefDependencies><EntityDefDependency EntityDefName=\"App.Line\" /></EntityDefDependencies></DataSource>",
                x => { var l = new DataSourceLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<DataView Name=\"Open\" Label=\"Open orders\" Type=\"Grid\" AppName=\"App\" IsDefault=\"true\"><DataSource Name=\"App.Orders\"><From><Entity Name=\"App.Order\" Alias=\"Order\" /></From></DataSource><DataViewColumns><DataViewColumn ColumnDef=\"Name\" Order=\"1\" /></DataViewColumns><Where><Attribute Name=\"Order.Open\"><IsTrue /></Attribute></Where><Order><Attribute Name=\"Order.Name\" Direction=\"DESC\" /></Order></DataView>",
                x => { var l = new alnevan.galnelio.dataview.loader.DataViewLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<AttributeTemplate Name=\"Addr\"><Attributes><Attribute Name=\"Street\" DataType=\"Text\" Label=\"Street\" /></Attributes></AttributeTemplate>",
                x => { var l = new AttributeTemplateLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<EntityView Name=\"V\" EntityDef=\"App.Order\" IsDefault=\"true\" Type=\"PortableView\" View=\"App.Form\" WeightedRank=\"3\"><Reports><Report Report=\"App.R\" /></Reports></EntityView>",
                x => { var l = new EntityViewLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<Guard Name=\"OnlyOpen\"><Where><Attribute Name=\"Order.Open\"><IsTrue /></Attribute></Where><Error Code=\"6070\" Type=\"Lock\" /></Guard>",
                x => { var l = new WorkflowGuardLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<EntityDefaultContext><SuggestedAutoNumbers><SuggestedAutoNumber EntityDefPath=\"Order.Number\"><Suggestions><Suggestion ClientId=\"c1\" Number=\"A-1\" /></Suggestions></SuggestedAutoNumber></SuggestedAutoNumbers><ParentEntity><Entity EntityDef=\"App.Order\"><Key PartitionId=\"3\" Id=\"42\" /></Entity></ParentEntity></EntityDefaultContext>",
                x => { var l = new EntityDefaultContextLoader(null); return l.CreateXml(l.CreateFromXml(x), "EntityDefaultContext"); } },
            { "<Get Id=\"g1\" DataSource=\"App.Orders\"><EntitySet Name=\"App.Orders\" /><ColumnDefs><ColumnDef><Name>Name</Name><EntityDef>App.Order</EntityDef><Attribute>Order.Name</Attribute><Label>Name</Label></ColumnDef></ColumnDefs></Get>",
                x => { var l = new alnevan.galnelio.service.get.loader.GetResultLoader(null); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<DataFields><DataField>Order.Name</DataField><DataField>Order.Total</DataField></DataFields>",
                x => { var l = new DataFieldCollectionLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
            { "<ReportableDataSource Name=\"R\" AppName=\"App\" ListName=\"Orders\" ListType=\"Default\" ReportTitle=\"All orders\" Partition=\"3\" DataSourceSchema=\"&amp;lt;a/&amp;gt;\"><DataSource Name=\"App.Orders\" /><Criteria Page=\"2\" PageSize=\"10\" /></ReportableDataSource>",
                x => { var l = new ReportableDataSourceLoader(); return l.CreateXml(l.CreateFromXml(x)); } },
        };

        /// <summary>
        /// MemberData needs one object array per case, so each dictionary key is wrapped as a
        /// single-element array.
        /// </summary>
        public static IEnumerable<object[]> RoundTripXml()
        {
            return _roundTrips.Keys.Select(k => new object[] { k });
        }

        /// <summary>
        /// Every attribute and child element of expected is found in actual (children matched in
        /// order by name); actual may hold more.
        /// </summary>
        private static void assertHolds(XElement expected, XElement actual, string path)
        {
            // A null actual means the parent had fewer same-named children than expected. The path
            // in the message shows which child is missing.
            Assert.True(actual != null, "missing element " + path);
            Assert.Equal(expected.Name, actual.Name);
            foreach (var attribute in expected.Attributes())
            {
                Assert.True(actual.Attribute(attribute.Name) != null, "missing " + path + "@" + attribute.Name);
                Assert.Equal(attribute.Value, actual.Attribute(attribute.Name).Value);
            }
            // Text is compared only on leaf elements that have text, because Value on an element
            // with children joins all of its descendant text.
            if (!expected.HasElements && !string.IsNullOrEmpty(expected.Value))
            {
                Assert.Equal(expected.Value, actual.Value);
            }
            // Children are grouped by name and matched by position within each group. Order among
            // same-named siblings matters, but order across different names does not. Example:
            // expected A, B, A against actual B, A, A passes, with A[0], A[1] and B[0] each
            // finding a match.
            foreach (var group in expected.Elements().GroupBy(e => e.Name))
            {
                var actualChildren = actual.Elements(group.Key).ToList();
                var i = 0;
                foreach (var child in group)
                {
                    // Any extra actual children beyond the expected count are ignored. A missing
                    // one is passed as null and fails the first check.
                    assertHolds(child, i < actualChildren.Count ? actualChildren[i] : null, path + "/" + child.Name + "[" + i + "]");
                    i++;
                }
            }
        }

        /// <summary>
        /// Each case is checked twice. The first write must keep everything the input had.
        /// Re-reading and writing that output must keep everything the output had, so a loader may
        /// add defaults but must stay stable once they are added.
        /// </summary>
        [Theory]
        [MemberData(nameof(RoundTripXml))]
        public void LoaderXml_ReadAndWrittenBack_KeepsItsData(string xml)
        {
            var input = XElement.Parse(xml);
            var output = _roundTrips[xml](input);
            assertHolds(input, output, input.Name.LocalName);
            // The second pass compares the first output with its own re-read. Attributes the
            // writer adds by default must survive a further round as well.
            assertHolds(output, _roundTrips[xml](XElement.Parse(output.ToString())), input.Name.LocalName);
        }

        [Fact]
        public void LoaderHelper_ConvertsEntitiesToXmlStringAndBack()
        {
            var entitySet = new EntitySet();
            entitySet.AddEntity(sampleEntity());
            // Reading the string back is cast to EntitySet, so the helper is expected to return an
            // EntitySet for entity-set XML.
            var entitySetXml = LoaderHelper.CreateXmlString(null, entitySet);
            assertSampleEntity(((EntitySet)LoaderHelper.CreateFromXmlString(null, entitySetXml)).Single());

            // A single Entity is written as an Entity element, yet reading it back is still
            // expected to give an EntitySet holding that one entity.
            var entityXml = LoaderHelper.CreateXmlString(null, sampleEntity());
            Assert.StartsWith("<Entity", entityXml);
            assertSampleEntity(((EntitySet)LoaderHelper.CreateFromXmlString(null, entityXml)).Single());

            Assert.IsType<EntitySetLoader>(LoaderFactory.ResolveLoader<EntitySet>());
            // Sort has no loader registered. ResolveLoader throws LoaderException, while
            // CreateXmlString is expected to return null for it instead of throwing.
            Assert.Throws<LoaderException>(() => LoaderFactory.ResolveLoader<Sort>());
            Assert.Null(LoaderHelper.CreateXmlString(null, new Sort()));
        }

        [Fact]
        public void XmlReaderAsString_GivesTheDocumentElementWithItsTextIntact()
        {
            // The input carries an XML declaration and escaped text. The reader's string form must
            // parse to the Note element with the entities decoded back to > and <.
            using (var reader = new XmlStringReader("<?xml version=\"1.0\"?>\n<Note Title=\"a &gt; b\">x &lt;y&gt;</Note>"))
            {
                var note = XElement.Parse(reader.Reader.GetXmlReaderAsString());
                Assert.Equal("x <y>", note.Value);
                Assert.Equal("a > b", note.Attribute("Title").Value);
            }
        }

        [Fact]
        public void PropertyCollectionXml_RoundTripsTypedValuesAndPackedEntities()
        {
            // Uses each typed setter. Name and Tags contain commas and Tags ends with an empty
            // string, so list encoding must neither split on commas nor lose empty items. Id is
            // beyond int range, so Long must keep all 64 bits.
            var properties = new PropertyCollection("Settings")
                .String("Name", "a,b")
                .Int("Count", 3)
                .Bool("On", true)
                .Long("Id", 5000000000L)
                .Strings("Tags", new[] { "x,y", "" })
                .EntityDatas("S", "P", new[] { new alnevan.galnelio.hub.entity.EntityData("App.Order").String("Name", "packed") });
            // New adds a nested collection under the name Child. The separately built collection
            // below is named Own, but it is attached and read back under Stored.
            properties.New("Child").String("Label", "child");
            var stored = new PropertyCollection("Own");
            stored.New("Inner").String("Label", "inner");
            properties.Properties("Stored", stored);

            // Round trip through text: CreateXml, then ToString, then the XElement constructor.
            var loaded = new PropertyCollection(XElement.Parse(properties.CreateXml().ToString()));
            Assert.Equal("a,b", loaded.String("Name"));
            Assert.Equal(3, loaded.Int("Count"));
            Assert.True(loaded.Bool("On"));
            Assert.Equal(5000000000L, loaded.Long("Id"));
            // An absent name gives null from IntOrDefault rather than an exception.
            Assert.Null(loaded.IntOrDefault("Missing"));
            Assert.Equal(new[] { "x,y", "" }, loaded.Strings("Tags").ToArray());
            Assert.Equal("packed", loaded.EntityDatas("S", "P").Single().String("Name"));
            Assert.Equal("child", loaded.Properties("Child").String("Label"));
            Assert.Equal("inner", loaded.Properties("Stored").Properties("Inner").String("Label"));
            // These two checks run on the original collection, not the loaded one. An empty array
            // set through Longs or Strings must read back as an empty sequence.
            Assert.Empty(properties.Longs("Ids", new long[0]).Longs("Ids"));
            Assert.Empty(properties.Strings("NoTags", new string[0]).Strings("NoTags"));
        }

        [Fact]
        public void CopyRules_RoundTripThroughTheirDefinition()
        {
            // Builds a copy definition fluently. The definition is serialized through its
            // Definition string and rebuilt, and indexes 0 and 1 below show that the order of the
            // SetValue calls is kept.
            var copy = new alnevan.galnelio.entity.copy.Copy()
                .SetValue(new alnevan.galnelio.entity.copy.setvalue.Date().Path("Order.Due").UseCurrent(true))
                .SetValue(new alnevan.galnelio.entity.copy.setvalue.Text().Path("Order.Name").Value("copy"))
                .Source(new alnevan.galnelio.entity.copy.source.Source().EntityDef("App.Order").CopyOutwardReferences(true)
                    .SetValue(new alnevan.galnelio.entity.copy.setvalue.Empty()));

            // Definition is XML text, so it is parsed and wrapped in a PropertyCollection before
            // the Copy constructor rebuilds the rules.
            var loaded = new alnevan.galnelio.entity.copy.Copy(new PropertyCollection(XElement.Parse(copy.Definition)));

            var setValues = loaded.SetValues().ToList();
            Assert.True(((alnevan.galnelio.entity.copy.setvalue.Date)setValues[0]).UseCurrent());
            Assert.Equal("Order.Due", setValues[0].Path());
            Assert.Equal("copy", ((alnevan.galnelio.entity.copy.setvalue.Text)setValues[1]).Value());
            var source = loaded.Sources().Single();
            Assert.Equal("App.Order", source.EntityDef());
            Assert.True(source.CopyOutwardReferences());
            // Empty has no path or value to compare, so only its type is checked.
            Assert.IsType<alnevan.galnelio.entity.copy.setvalue.Empty>(source.SetValues().Single());
        }

        [Fact]
        public void PropertiedCollection_MovesItemsAndFollowsReplacedDefinition()
        {
            // Checks that item moves keep the typed items and their property definitions in the
            // same order. It also checks that assigning a Definition replaces the contents.
            var list = new PropertiedCollection<Propertied>("Items");
            var a = new Propertied("A");
            var b = new Propertied("B");
            var c = new Propertied("C");
            list.AddRange(new[] { a, b, c });

            // Trace from A,B,C: Down(a) gives B,A,C and returns true. Up(b) then returns false
            // because B is already first. MoveTo(c, 0) gives C,B,A.
            Assert.True(list.Down(a));
            Assert.False(list.Up(b));
            list.MoveTo(c, 0);
            Assert.Equal(new[] { "C", "B", "A" }, list.Select(p => p.Properties.PropertyName).ToArray());
            // Properties is checked as well, so the property definitions must follow every move of
            // the typed items.
            Assert.Equal(new[] { "C", "B", "A" }, list.Properties.Select(p => p.PropertyName).ToArray());
            // Index 3 is past the last slot of three items. The next assert shows that the failed
            // move leaves the order untouched.
            Assert.Throws<IndexOutOfRangeException>(() => list.MoveTo(c, 3));
            Assert.Equal(new[] { "C", "B", "A" }, list.Select(p => p.Properties.PropertyName).ToArray());
            // Moving C to index 2 gives B,A,C. The MoveTo after the assert restores C,B,A for the
            // copy below.
            list.MoveTo(c, 2);
            Assert.Equal(new[] { "B", "A", "C" }, list.Properties.Select(p => p.PropertyName).ToArray());
            list.MoveTo(c, 0);

            var copy = new PropertiedCollection<Propertied>("Items");
            // Assigning the same Definition twice must replace the items rather than append them.
            // The copy ends with three items, not six.
            copy.Definition = list.Definition;
            copy.Definition = list.Definition;
            Assert.Equal(new[] { "C", "B", "A" }, copy.Select(p => p.Properties.PropertyName).ToArray());
            // Up on the second item, B, swaps it with C and gives B,C,A, which is read through the
            // copy's Properties.
            Assert.True(copy.Up(copy.Skip(1).First()));
            Assert.Equal(new[] { "B", "C", "A" }, copy.Properties.Select(p => p.PropertyName).ToArray());
        }

        [Theory]
        [InlineData("Name", EntityAttributeDataType.Text, false)]
        [InlineData("Secret", EntityAttributeDataType.Text, true)]
        [InlineData("Owner", EntityAttributeDataType.Text, false)]
        [InlineData("Owner", EntityAttributeDataType.Entity, true)]
        [InlineData("Lines", EntityAttributeDataType.Entity, false)]
        public void SaveOptions_SkipsDeniedOrUnacceptedAttributes(string name, EntityAttributeDataType dataType, bool skipped)
        {
            // With DenyComplexAttributesUnlessAccepted, an Entity-typed attribute is skipped
            // unless it is listed as accepted, and a Text attribute only when it is denied by
            // name. Owner is kept as Text but skipped as Entity, and Lines is an accepted Entity.
            // Default SaveOptions skip none of the five cases.
            var options = new alnevan.galnelio.save.SaveOptions { SkipAttributeOptions = new alnevan.galnelio.save.SkipAttributeOptions { DenyComplexAttributesUnlessAccepted = true } };
            options.SkipAttributeOptions.DeniedSimpleAttributes.Add("Secret");
            options.SkipAttributeOptions.AcceptedComplexAttributes.Add("Lines");
            Assert.Equal(skipped, options.SkipAttribute(name, dataType));
            Assert.False(new alnevan.galnelio.save.SaveOptions().SkipAttribute(name, dataType));
        }

        [Theory]
        [InlineData("Name", "", "Name", "", "")]
        [InlineData("Order.Name", "Order", "Name", "", "")]
        [InlineData("Order.Customer.Name", "Order", "Customer", "", "Name")]
        [InlineData("Order.Customer.Contact.Name", "Order", "Customer", "Contact", "Name")]
        public void NamePath_ParsesAndFormatsPaths(string path, string entity, string attribute, string linkedEntity, string linkedAttribute)
        {
            // One part is an attribute name, and two parts are entity and attribute. Three parts
            // put the last into LinkedAttributeName and leave LinkedEntityName empty, for example
            // Order.Customer.Name gives Order, Customer, empty, Name. Four parts fill every slot,
            // and ToString must rebuild the input unchanged.
            var namePath = new NamePath(path);
            Assert.Equal(new[] { entity, attribute, linkedEntity, linkedAttribute },
                new[] { namePath.EntityName, namePath.AttributeName, namePath.LinkedEntityName, namePath.LinkedAttributeName });
            Assert.Equal(path, namePath.ToString());
        }

        [Fact]
        public void ParameterCollection_MergesByItsRules()
        {
            // The target holds a=1, an empty b and c=3. The source holds a=9, b=8 and d=7.
            var target = ParameterHelper.CreateParameters("a=1;b=;c=3");
            var source = ParameterHelper.CreateParameters("a=9;b=8;d=7");

            // Each merge starts from a fresh copy of target made by the copy constructor, so one
            // case cannot leak into the next. The final assert still uses the untouched target.
            var merged = new ParameterCollection(target);
            merged.Merge(source, false);
            // Merge without overwrite only adds the missing d. b stays empty even though the
            // source holds 8.
            Assert.Equal("a=1;b=;c=3;d=7", ParameterHelper.CreateParameterString(merged));
            var ifEmpty = new ParameterCollection(target);
            ifEmpty.MergeIfEmpty(source);
            // MergeIfEmpty also fills b, because b was present but empty.
            Assert.Equal("a=1;b=8;c=3;d=7", ParameterHelper.CreateParameterString(ifEmpty));
            var overwritten = new ParameterCollection(target);
            overwritten.Merge(source, true);
            // With overwrite, source values replace target ones, so a becomes 9.
            Assert.Equal("9", overwritten.GetParameterValue("a"));

            // The overwritten copy holds a=9, b=8, c=3 and d=7. The two flag values give opposite
            // answers against the source, and the original target, whose a is 1, fails even with
            // false.
            Assert.True(overwritten.HasIdenticalParameterTo(source, false));
            Assert.False(overwritten.HasIdenticalParameterTo(source, true));
            Assert.False(target.HasIdenticalParameterTo(source, false));
        }

        /// <summary>
        /// Collects every log entry as a "level name message" string, so the test can compare
        /// entries with a plain array.
        /// </summary>
        private class ListLogListener : alnevan.galnelio.common.ILogListener
        {
            public readonly List<string> Lines = new List<string>();

            public void Write(LogLevel logLevel, DateTime time, string logName, string message)
            {
                Lines.Add(logLevel + " " + logName + " " + message);
            }
        }

        /// <summary>
        /// The listener is removed in finally, so a failing call cannot leave it registered on the
        /// global Logger. The entry logged after removal must not appear in the collected lines.
        /// </summary>
        [Fact]
        public void Logger_FansEntriesOutToListeners()
        {
            var listener = new ListLogListener();
            Logger.AddLogListener(listener);
            try
            {
                // The Create overload formats its arguments, giving "1 of 2". The static Error
                // call has no arguments and must keep the braces literally.
                Logger.Create("core").Warning("{0} of {1}", 1, 2);
                Logger.Error("core", "{braces} kept");
            }
            finally
            {
                Logger.RemoveLogListener(listener);
            }
            Logger.Create("core").Information("after removal");

            // Lines are filtered on " core " because other code may log through the same global
            // Logger while the listener is attached.
            Assert.Equal(new[] { "Warning core 1 of 2", "Error core {braces} kept" }, listener.Lines.Where(l => l.Contains(" core ")).ToArray());
        }

        [Fact]
        public void EntityPacker_DamagedPack_Throws()
        {
            byte[] pack, strings;
            var entitySet = new EntitySet();
            entitySet.AddEntity(sampleEntity());
            // Pack produces two outputs, the pack bytes and a strings buffer, and Unpack takes
            // both.
            EntityPacker.Pack(entitySet, out pack, out strings);

            // Both damaged inputs must raise EntityPackException rather than some other exception:
            // the first half of a valid pack, and a pack of a single byte.
            Assert.Throws<EntityPackException>(() => EntityPacker.Unpack(pack.Take(pack.Length / 2).ToArray(), strings));
            Assert.Throws<EntityPackException>(() => EntityPacker.Unpack(new byte[] { 9 }, strings));
        }

        [Fact]
        public void Entity_CopyWithoutKeys_IsDeepAndKeepsSharedChildren()
        {
            var source = sampleEntity();
            // With both flags false, the copy is expected to reset the key Id to 0 while keeping
            // PartitionId 3, and to leave ClientId null. The child line's Id is reset the same
            // way.
            var copy = new Entity(source, false, false);

            Assert.Equal(0, copy.Key.Id);
            Assert.Equal(3, copy.Key.PartitionId);
            Assert.Null(copy.ClientId);
            var lines = copy.GetValueEntityMultiple("Lines");
            // The child is a new object, yet both positions under Lines refer to that one new
            // object, so copying keeps the sharing.
            Assert.NotSame(source.GetValueEntityMultiple("Lines")[0], lines[0]);
            Assert.Same(lines[0], lines[1]);
            Assert.Equal(0, lines[0].Key.Id);
            // Changing the copy leaves the source's text unchanged, so attribute values are not
            // shared between the two.
            copy.SetValueText("Name", "changed");
            Assert.Equal("Crane <A&B>", source.GetValueText("Name"));
        }

        [Fact]
        public void HubEntity_ConvertsBothWays()
        {
            var entity = sampleEntity();
            // Only Due was marked Modified in sampleEntity, so it must be the only modified name.
            // Id 42, the text and the numbers must carry over with their types.
            var entityData = entity.EntityToEntityData();
            Assert.Equal(42, entityData.Id());
            Assert.Equal("Crane <A&B>", entityData.String("Name"));
            Assert.Equal(12, entityData.Integer("Count"));
            Assert.Equal(1234.5m, entityData.Decimal("Total"));
            Assert.Equal(new[] { "Due" }, entityData.ModifiedAttributeNames().ToArray());

            // Converting back must restore the full key string and the nested line with its Qty.
            var back = entityData.EntityDataToEntity();
            Assert.Equal("d1|3|42|2|7", back.Key.ToString());
            Assert.Equal(12L, back.GetValueInteger("Count"));
            Assert.True(back.GetValueBoolean("Open"));
            var lines = back.GetValueEntityMultiple("Lines");
            Assert.Equal(4L, lines[0].GetValueInteger("Qty"));

            // the same line is held twice under Lines and is prefixed once
            entity.AddDataSourceAliases("Order");
            // The lookup needs both prefixes: Order. on the collection held by the order, and
            // Lines. on the value held by the line.
            Assert.Equal(4L, entity.GetValueEntityMultiple("Order.Lines")[0].GetValueInteger("Lines.Qty"));

            // The attribute name already carries the Order. prefix. EntityToEntityDataNoAlias is
            // expected to strip it, so the value is found as plain Name.
            var aliased = new Entity("App.Order");
            aliased.SetValueText("Order.Name", "x");
            Assert.Equal("x", aliased.EntityToEntityDataNoAlias().String("Name"));
        }

        [Fact]
        public void ConditionalXml_RoundTrips_AndConditionsAreEvaluated()
        {
            // The top level holds the Count leaf, conditions[0], then an Or group, conditions[1],
            // holding a Name test and an Open test.
            var xml = XElement.Parse(
                "<Where><Attribute Name=\"Count\" DataType=\"Integer\"><IsGreaterThan>10</IsGreaterThan></Attribute>" +
                "<Or><Attribute Name=\"Name\"><Contains>zzz</Contains></Attribute>" +
                "<Attribute Name=\"Open\"><IsTrue/></Attribute></Or></Where>");
            var loader = new ConditionalLoader();
            var conditions = loader.CreateListFromXml(xml);
            Assert.Equal(ConditionalType.Or, conditions[1].Type);
            Assert.Equal(OperatorType.IsGreaterThan, conditions[0].Operator);
            Assert.Equal("10", conditions[0].Value);
            // Writes the list, reads it back and writes it again. The two writes must be
            // deep-equal, so reading loses nothing the writer emits.
            Assert.True(XNode.DeepEquals(loader.CreateXmlFromList(conditions, "Where"),
                loader.CreateXmlFromList(loader.CreateListFromXml(loader.CreateXmlFromList(conditions, "Where")), "Where")));

            var entity = sampleEntity();
            // In the sample, Count 12 exceeds 10. Name holds no zzz, so the Or group holds through
            // Open alone.
            Assert.True(ConditionHelper.ConditionsMet(entity, conditions));
            entity.SetValueInteger("Count", 3);
            // With Count at 3 the leaf fails, and the whole list fails even though the Or group
            // still holds.
            Assert.False(ConditionHelper.ConditionsMet(entity, conditions));
            // a failing And group and the leaf after it still let a later Or decide
            Assert.True(ConditionHelper.ConditionsMet(entity, loader.CreateListFromXml(XElement.Parse(
                "<Where><And><Attribute Name=\"Count\" DataType=\"Integer\"><IsGreaterThan>10</IsGreaterThan></Attribute></And>" +
                "<Attribute Name=\"Open\"><IsTrue/></Attribute><Or><Attribute Name=\"Open\"><IsTrue/></Attribute></Or></Where>"))));

            // a plain object is read through its properties (or dictionary entries)
            var open = new Dictionary<string, object> { { "Count", 11L }, { "Name", "a" }, { "Open", true } };
            // The dictionary holds Count as the long 11, which passes IsGreaterThan 10 under the
            // Integer data type.
            Assert.True(ConditionHelper.ConditionsMet(open, conditions));
            // A Property condition reads a dotted path off the object itself rather than one of
            // its attributes. The sample's Key.PartitionId is 3, which equals the value.
            var property = new Conditional { Type = ConditionalType.Property, Name = "Key.PartitionId", Operator = OperatorType.Equals, Value = "3" };
            Assert.True(ConditionHelper.ConditionsMet(entity, new[] { property }));
        }

        [Fact]
        public void ConditionHelper_FlattensConditionTreeIntoFilterChain()
        {
            // Builds leaf conditions with no value. Only the name and the operator reach the
            // selector's output.
            Func<string, OperatorType, Conditional> leaf = (name, op) => new Conditional { Type = ConditionalType.Attribute, Name = name, Operator = op };
            var or = new Conditional { Type = ConditionalType.Or };
            or.Conditionals.Add(leaf("B", OperatorType.Equals));
            or.Conditionals.Add(leaf("C", OperatorType.Equals));
            var and = new Conditional { Type = ConditionalType.And };
            and.Conditionals.Add(leaf("D", OperatorType.Equals));
            var notEqualOr = new Conditional { Type = ConditionalType.Or };
            notEqualOr.Conditionals.Add(leaf("E", OperatorType.DoesNotEqual));
            var conditions = new List<Conditional> { leaf("A", OperatorType.Equals), or, and, leaf("E", OperatorType.IsNull), notEqualOr };

            // The selector gets each emitted leaf, its indent and the type of the group it came
            // from. The starting previous is null, so the string for A ends with an empty tail.
            var filters = ConditionHelper.GetFilters(conditions, 0, null, (c, indent, previous) => c.Name + ":" + c.Operator + ":" + indent + ":" + previous).ToList();

            // Trace: A sits at the top (indent 0, no previous). B and C come from the Or at indent
            // 1. D comes from the And at indent 0 with And. The top-level IsNull on E yields no
            // entry. The Or holding only the DoesNotEqual on E yields one entry at indent 0,
            // carrying And as its previous.
            Assert.Equal(new[] { "A:Equals:0:", "B:Equals:1:Or", "C:Equals:1:Or", "D:Equals:0:And", "E:DoesNotEqual:0:And" }, filters);
        }

        [Fact]
        public void DataSourceBuilder_BuildsDataSource_ThatRoundTripsThroughXml()
        {
            // The builder is expected to give the single From entry the alias Order and the type
            // Entity, as the asserts below check.
            var dataSource = new DataSourceBuilder()
                .From("App.Order")
                .Where("Order.Id", OperatorType.Equals, "42")
                .ChildPartitionMode(DataSourceChildPartitionMode.All)
                .DataSource;
            dataSource.Name = "App.Orders";
            // The sort is added after building, so the XML round trip also covers a sort the
            // builder did not create.
            dataSource.Sort.Add(new Sort { FieldName = "Order.Name", Direction = Sort.SortOrder.Descending });

            Assert.Equal("Order", dataSource.From.Single().Alias);
            Assert.Equal(FromSourceType.Entity, dataSource.From.Single().Type);

            var loader = new DataSourceLoader();
            var xml = loader.CreateXml(dataSource);
            // Reading back goes through text, as in the other round trips.
            var loaded = loader.CreateFromXml(XElement.Parse(xml.ToString()));
            Assert.Equal("App.Order", loaded.From.Single().Name);
            Assert.Equal(Sort.SortOrder.Descending, loaded.Sort.Single().Direction);
            Assert.Equal("42", loaded.Where.Single().Value);
            Assert.Equal(DataSourceChildPartitionMode.All, loaded.ChildPartitionMode);
        }

        [Fact]
        public void DataSourceCriteriaXml_RoundTrips()
        {
            var dataSource = new DataSource("App.Orders");
            dataSource.Parameters.SetParameterValue("Status", "Open");
            var criteria = new DataSourceCriteria(dataSource) { Page = 3, PageSize = 25, PartitionId = 9, IncludeColumnDefs = true };
            // Parameters set on the criteria stay apart from the data source's own. Extra is not
            // visible on the data source, yet the loaded criteria expose both Status and Extra.
            criteria.Parameters.SetParameterValue("Extra", "1");
            // The object initializer sets PartitionId on the Key the Entity already has, instead
            // of assigning a new key.
            criteria.ParameterEntity = new Entity("App.Param") { Key = { PartitionId = 9 } };
            criteria.TaskShadowKeys = new List<Guid> { new Guid("0f8fad5b-d9cb-469f-a165-70867728950e") };
            // An absent parameter reads as an empty string, not null.
            Assert.Equal(string.Empty, dataSource.Parameters.GetParameterValue("Extra"));

            var loader = new DataSourceCriteriaLoader(null);
            var loaded = loader.CreateFromXml(XElement.Parse(loader.CreateXml(criteria).ToString()));
            Assert.Equal(3, loaded.Page);
            Assert.Equal(9, loaded.PartitionId);
            Assert.True(loaded.IncludeColumnDefs);
            Assert.Equal("Open", loaded.Parameters.GetParameterValue("Status"));
            Assert.Equal("1", loaded.Parameters.GetParameterValue("Extra"));
            Assert.Equal("App.Param", loaded.ParameterEntity.EntityDef);
            // Assert.Equal compares the two lists item by item, so the shadow key must come back
            // equal in the same position.
            Assert.Equal(criteria.TaskShadowKeys, loaded.TaskShadowKeys);
        }

        [Fact]
        public void DefaultValueXml_RoundTrips_ForEachType()
        {
            var loader = new DefaultValueLoader();
            var entities = new EntitySet();
            // A set holding one contact for the set-based DefaultEntity. Its key string is the
            // same one used by the named DefaultEntity.
            entities.AddEntity(new Entity("App.Contact", new EntityKey("|1|5||")));
            var defaults = new DefaultValueBase[]
            {
                new DefaultText("abc"), new DefaultBoolean(true), new DefaultInteger(7), new DefaultNumber(1.5m),
                new DefaultCurrency(2.25m), new DefaultDate(true, "Week", 2, null),
                new DefaultEntity("Bob", "App.Contact", new EntityKey("|1|5||")), new DefaultEntity(entities, "")
            };
            // Each default is written, reparsed from text and read back. It must keep its concrete
            // type and produce the same Value.
            foreach (var defaultValue in defaults)
            {
                var loaded = loader.CreateFromXml(XElement.Parse(loader.CreateXml(defaultValue).ToString()));
                Assert.Equal(defaultValue.GetType(), loaded.GetType());
                var expected = defaultValue.Value();
                var actual = loaded.Value();
                // An EntitySet value is a new object after loading, so only its single entity's
                // key is compared. Every other value is compared with Equal.
                if (expected is EntitySet)
                    Assert.Equal(((EntitySet)expected).Single().Key.ToString(), ((EntitySet)actual).Single().Key.ToString());
                else
                    Assert.Equal(expected, actual);
            }
            // DefaultDate(true, "Week", 2, null) is expected to resolve to
            // DateTime.Today.AddDays(14), two weeks from today.
            Assert.Equal(DateTime.Today.AddDays(14), new DefaultDate(true, "Week", 2, null).Value());
        }

        [Fact]
        public void ParameterHelper_ParsesAndFormatsPairs()
        {
            // Pairs are split on ';'. A pair splits at its first '=' only, so b keeps "x=y". The
            // empty segment between ';;' is passed over.
            var parameters = ParameterHelper.CreateParameters("a=1;b=x=y;;c");
            Assert.Equal("1", parameters.GetParameterValue("a"));
            Assert.Equal("x=y", parameters.GetParameterValue("b"));
            // A name written without '=' is still present and reads as an empty string.
            Assert.Equal(string.Empty, parameters.GetParameterValue("c"));
        }
    }

    /// <summary>
    /// IClassFixture gives all tests in this class one PlatformServerFixture. The server's request
    /// log and canned results are shared, so tests pick their own requests with Last or Contains
    /// rather than counting them.
    /// </summary>
    public class CoreTestsAgainstServer : IClassFixture<PlatformServerFixture>
    {
        private readonly PlatformServerFixture _fixture;

        public CoreTestsAgainstServer(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// A new, unsaved order in partition 3 with Name marked Modified, so a save has a changed
        /// attribute to send.
        /// </summary>
        private static Entity order(string name)
        {
            var entity = new Entity("App.Order") { Key = { PartitionId = 3 } };
            entity.SetValueText("Name", name).DataState = DataState.Modified;
            return entity;
        }

        [Fact]
        public void DataSourceController_SavesAndGetsThroughDomainService()
        {
            var controller = new DataSourceController(_fixture.Settings, null);
            var dataSource = new DataSource("App.SavedOrders");
            // AttachEntitiesId holds a comma list. After the save, the entity is expected to carry
            // one AttachEntityId attribute per item, as the longs 5 and 9.
            dataSource.Parameters.SetParameterValue("AttachEntitiesId", "5,9");
            var entitySet = new EntitySet();
            entitySet.AddEntity(order("first"));

            // Wait turns the callback API into a blocking call. The lambda hands done to the
            // controller as its callback, and Wait returns the value passed to it.
            var saved = PlatformServerFixture.Wait<SaveResult>(done => controller.Save(dataSource, new DataSourceCriteria(dataSource), entitySet, r => done(r)));
            Assert.True(saved.CompletedWithoutErrors);
            var savedEntity = saved.EntitySet.Single();
            Assert.True(savedEntity.Key.Id > 0);
            Assert.Equal(new object[] { 5L, 9L }, savedEntity.Attributes.Where(a => a.Name == "AttachEntityId").Select(a => a.Value).ToArray());
            // The save must reach a path ending in /domain/execute, and the recorded request must
            // list App.SavedOrders among its data sources.
            Assert.Contains(_fixture.Server.Requests, r => r.DataSources.Contains("App.SavedOrders") && r.Path.EndsWith("/domain/execute"));
            // The server reads the save's parameters back as the plain parameter collection the client wrote.
            var form = _fixture.Server.Requests.Last(r => r.DataSources.Contains("App.SavedOrders")).Body.Split('&').Select(p => p.Split('=')).ToDictionary(p => System.Net.WebUtility.UrlDecode(p[0]), p => System.Net.WebUtility.UrlDecode(p[1]));
            ServiceOptions options;
            var sentSave = new alnevan.galnelio.service.loader.ServiceRequestLoader().CreateFromXml(ServiceHelper.Unwrap(form["RequestXml"], out options)).Saves.Single();
            // IsType requires this exact type, not a subclass.
            Assert.IsType<ParameterCollection>(sentSave.Parameters);
            Assert.Equal("5,9", sentSave.Parameters.GetParameterValue("AttachEntitiesId"));

            // Get is expected to return the order saved above, with the same generated Id.
            var got = PlatformServerFixture.Wait<GetResult>(done => controller.Get(dataSource, new DataSourceCriteria(dataSource), r => done(r)));
            Assert.True(got.CompletedWithoutErrors);
            Assert.Equal("first", got.EntitySet.Single().GetValueText("Name"));
            Assert.Equal(savedEntity.Key.Id, got.EntitySet.Single().Key.Id);
        }

        [Fact]
        public void DataSourceController_LoadsDefaultEntitySet()
        {
            var defaults = new EntitySet();
            defaults.AddEntity(order("default"));
            // The answer to DataSource.LoadDefaults is set before the call, written with the same
            // result loader the client reads with.
            _fixture.Server.SetCommandResult("DataSource.LoadDefaults",
                new LoadDefaultsResultLoader(null).CreateXml(new LoadDefaultsResult { EntitySet = defaults }).ToString());

            var controller = new DataSourceController(_fixture.Settings, null);
            var request = new DataSourceLoadDefaultsRequest { DataSourceName = "App.Orders", SourceEntitySet = defaults };
            var result = PlatformServerFixture.Wait<DataResult<LoadDefaultsResult>>(done => controller.LoadDefaultEntitySet(request, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("default", result.Result.EntitySet.Single().GetValueText("Name"));
            // The server's request log must show the LoadDefaults command.
            Assert.Contains(_fixture.Server.Requests, r => r.Commands.Contains("DataSource.LoadDefaults"));
        }

        [Fact]
        public void EntityController_SavesThenGetsEntityById()
        {
            var controller = new EntityController(_fixture.Settings, null);
            var saved = PlatformServerFixture.Wait<SaveResult>(done => controller.SaveEntity(order("saved"), r => done(r)));
            Assert.True(saved.CompletedWithoutErrors);
            // The Id assigned by the save is reused to fetch the same order back.
            var id = saved.EntitySet.Single().Key.Id;

            var got = PlatformServerFixture.Wait<DataResult<Entity>>(done => controller.GetEntity("App.Order", id, r => done(r)));
            Assert.True(got.CompletedWithoutErrors);
            Assert.Equal(id, got.Result.Key.Id);
            // A name without the app prefix is rejected with ArgumentException when the method is
            // called; the empty callback is never needed.
            Assert.Throws<ArgumentException>(() => controller.GetEntity("Order", id, r => { }));
        }

        [Fact]
        public void EntityController_LocksDeletesAndUnlocks()
        {
            // Canned lock state. It must be read into a State of EntityLock with its current state
            // and owner's first name.
            _fixture.Server.SetCommandResult("Entity.Lock", "<State Id=\"7\" CurrentState=\"Locked\" OwnerFirstName=\"Ann\"/>");
            var controller = new EntityController(_fixture.Settings, null);
            var entity = new Entity("App.Order", new EntityKey("|3|42||"));

            var locked = PlatformServerFixture.Wait<DataResult<State<EntityLock, EntityLockStateEnum>>>(done => controller.LockEntity(entity, r => done(r)));
            Assert.True(locked.CompletedWithoutErrors);
            Assert.Equal(EntityLockStateEnum.Locked, locked.Result.CurrentState);
            Assert.Equal("Ann", locked.Result.OwnerFirstName);

            Assert.True(PlatformServerFixture.Wait<Result>(done => controller.UnlockEntity(entity, r => done(r))).CompletedWithoutErrors);
            Assert.True(PlatformServerFixture.Wait<Result>(done => controller.DeleteEntity(entity, "App", r => done(r))).CompletedWithoutErrors);
            // Unlock and delete return no data, so their commands are looked for in the server's
            // request log instead.
            var commands = _fixture.Server.Requests.SelectMany(r => r.Commands).ToList();
            Assert.Contains("Entity.Unlock", commands);
            Assert.Contains("Entity.DeleteEntity", commands);
        }

        [Fact]
        public void PropertyDateTimeKeepsItsTime_AndMoveToPartitionSendsTheAppName()
        {
            // A DateTime with no Kind set and a non-zero time of day. DateTime and
            // DateTimeOrDefault must both return it unchanged after the XML round trip.
            var due = new DateTime(2024, 5, 6, 7, 8, 0);
            var properties = new PropertyCollection(XElement.Parse(new PropertyCollection("Settings").DateTime("Due", due).CreateXml().ToString()));
            Assert.Equal(due, properties.DateTime("Due"));
            Assert.Equal(due, properties.DateTimeOrDefault("Due"));

            var controller = new EntityController(_fixture.Settings, null);
            // The first overload takes an entity and the second a comma list of ids. In each case,
            // the decoded body of the latest MoveToPartition request must contain the app name
            // that was passed.
            Assert.True(PlatformServerFixture.Wait<Result>(done => controller.MoveToPartition(new Entity("App.Order", new EntityKey("|3|42||")), "9", null, "Ledger", r => done(r))).CompletedWithoutErrors);
            Assert.Contains("Ledger", System.Net.WebUtility.UrlDecode(_fixture.Server.Requests.Last(r => r.Commands.Contains("Entity.MoveToPartition")).Body));
            Assert.True(PlatformServerFixture.Wait<Result>(done => controller.MoveToPartition("42,43", "9", "", "Journal", r => done(r))).CompletedWithoutErrors);
            Assert.Contains("Journal", System.Net.WebUtility.UrlDecode(_fixture.Server.Requests.Last(r => r.Commands.Contains("Entity.MoveToPartition")).Body));
        }

        [Fact]
        public void EntityController_GetsEntityDef_ThroughEntityDefLoader()
        {
            var entityDef = new EntityDef { Name = "Order", AppName = "App", Label = "Order", EntityType = EntityType.Document };
            entityDef.Attributes.Add(new EntityDefAttribute { Name = "Name", DataType = EntityAttributeDataType.Text, Label = "Name" });
            entityDef.Attributes.Add(new EntityDefAttribute { Name = "Count", DataType = EntityAttributeDataType.Integer });
            // The canned entity def is written with EntityDefLoader, so the controller's read path
            // is tested against the matching writer.
            _fixture.Server.SetCommandResult("Entity.GetEntityDef", new EntityDefLoader().CreateXml(entityDef).ToString());

            var controller = new EntityController(_fixture.Settings, null);
            var result = PlatformServerFixture.Wait<DataResult<EntityDef>>(done => controller.GetEntityDef("App.Order", false, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("App", result.Result.AppName);
            Assert.Equal(EntityType.Document, result.Result.EntityType);
            Assert.Equal(EntityAttributeDataType.Integer, result.Result.Attributes.Get("Count").DataType);
            // GetNames is expected to list the attributes in the order they were added.
            Assert.Equal(new[] { "Name", "Count" }, result.Result.Attributes.GetNames().ToArray());
        }

        [Fact]
        public void EntityController_GetsEntityHistoryWithLinks()
        {
            // The canned result is two sibling elements, history entries and then links. The
            // controller hands them back as Item1 and Item2 of a tuple.
            _fixture.Server.SetCommandResult("Entity.GetHistory",
                "<EntityHistory><EntityHistoryEntry Action=\"Update\" Instance=\"2\"><EntityHistoryEntryDetails><EntityHistoryEntryDetail Attribute=\"Name\" NewValue=\"b\" PreviousValue=\"a\" /></EntityHistoryEntryDetails></EntityHistoryEntry></EntityHistory>" +
                "<EntityHistoryLinks><EntityHistoryLink AttributeName=\"Lines\" EntityId=\"11\" IsActive=\"true\" /></EntityHistoryLinks>");
            var controller = new EntityController(_fixture.Settings, null);

            var result = PlatformServerFixture.Wait<DataResult<Tuple<IEnumerable<EntityHistoryEntry>, IEnumerable<EntityHistoryLink>>>>(
                done => controller.GetEntityHistory("App.Order", new EntityKey("|3|42||"), false, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            var entry = result.Result.Item1.Single();
            Assert.Equal("Update", entry.Action);
            Assert.Equal("b", entry.Details.Single().NewValue);
            // The link's EntityId is read from text as the number 11.
            Assert.Equal(11, result.Result.Item2.Single().EntityId);
        }

        [Fact]
        public void EntityController_ChecksSaveToListConflicts()
        {
            // LockState is nested XML kept escaped inside an attribute. The result must expose it
            // parsed into a lock State object.
            _fixture.Server.SetCommandResult("Entity.SaveToListConflictCheck",
                "<SaveToListConflictResult DestinationFileExists=\"true\" FileName=\"a.pdf\" LockState=\"&lt;State CurrentState=&quot;Locked&quot; OwnerLastName=&quot;Lee&quot; /&gt;\" />");
            var controller = new EntityController(_fixture.Settings, null);
            var request = new EntitySaveToListRequest { SourceEntityId = 42, TargetAppName = "App", TargetPartitionId = 3 };

            var result = PlatformServerFixture.Wait<DataResult<SaveToListConflictResult>>(done => controller.SaveToListConflictCheck(request, r => done(r)));

            // Only the result fields are asserted here, not CompletedWithoutErrors.
            Assert.True(result.Result.DestinationFileExists);
            Assert.Equal(EntityLockStateEnum.Locked, result.Result.LockState.CurrentState);
            Assert.Equal("Lee", result.Result.LockState.OwnerLastName);
        }

        [Fact]
        public void DataSourceController_RunsDataSourceReport()
        {
            // A plain text result, expected back unchanged as the report string.
            _fixture.Server.SetCommandResult("DataSource.DataSourceReport", "report-42");
            var controller = new DataSourceController(_fixture.Settings, null);
            var reportable = new ReportableDataSource { AppName = "App", ReportTitle = "Orders", DataSource = new DataSource("App.Orders") };

            var result = PlatformServerFixture.Wait<DataResult<string>>(done => controller.ExecuteDataSourceReport(reportable, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("report-42", result.Result);
            var sent = _fixture.Server.Requests.Last(r => r.Commands.Contains("DataSource.DataSourceReport"));
            // The data source name must appear in the URL-decoded request body.
            Assert.Contains("App.Orders", System.Net.WebUtility.UrlDecode(sent.Body));
        }

        [Fact]
        public void EntityBrowseController_BrowsesEntity()
        {
            // Id 77 is set on the key, so the returned entity can be matched to the EntityId in
            // the request.
            var browsed = order("browsed");
            browsed.Key.Id = 77;
            _fixture.Server.SetCommandResult("EntityBrowse.Browse",
                new EntityBrowseResultLoader(null).CreateXml(new EntityBrowseResult { Entity = browsed }).ToString());

            var controller = new EntityBrowseController(_fixture.Settings, null);
            var result = PlatformServerFixture.Wait<DataResult<EntityBrowseResult>>(done => controller.Browse(new EntityBrowseRequest { EntityId = 77 }, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            // The browsed entity must keep both its key Id and its Name through the canned result.
            Assert.Equal(77, result.Result.Entity.Key.Id);
            Assert.Equal("browsed", result.Result.Entity.GetValueText("Name"));
        }
    }
}
