/*
 * Exercises the hub layer against a shared test server fixture. Controller and service-request
 * tests register a canned JSON reply for a path, drive the callback-based call through the
 * fixture's Wait helper, and then inspect the recorded request's query and body. The other tests
 * build entity data, conditions, definitions and events in memory and push them through the
 * packers, the evaluators or an XML reload done by the reload helper. They assert that values,
 * types and structure come back intact. The order() helper returns a freshly built root entity on
 * every call, while shared state lives in the fixture and in the static HubController.RewriteUrl.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.hub.command.legacy;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.legacy.operation;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.hub.entity.pack;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.hub.messageaction;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.service.legacy;
using alnevan.galnelio.hub.service;
using alnevan.galnelio.hub;
using alnevan.galnelio.property;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using Newtonsoft.Json;
using Xunit;
using Assert = Xunit.Assert;
using DateTime = System.DateTime;
using DateTimeAssignment = alnevan.galnelio.hub.definition.assignment.DateTime;
using EntityAttributeDataType = alnevan.galnelio.entity.EntityAttributeDataType;
using FormItemAction = alnevan.galnelio.hub.definition.form.action.ItemAction;
using HubCondition = alnevan.galnelio.hub.condition.Condition;
using HubForm = alnevan.galnelio.hub.definition.form.Form;
using IntegerAssignment = alnevan.galnelio.hub.definition.assignment.Integer;
using ItemActionMode = alnevan.galnelio.hub.definition.form.action.ItemActionMode;
using LegacyEntity = alnevan.galnelio.entity.Entity;
using Resolve = alnevan.galnelio.hub.definition.assignment.Resolve;

namespace alnevan.galnelio.Tests
{
    /// <summary>
    /// xUnit creates one PlatformServerFixture for the whole class, so recorded requests pile up
    /// across tests; that is why each test looks up its own request by path with Last rather than
    /// taking a fixed position.
    /// </summary>
    public class HubTests : IClassFixture<PlatformServerFixture>
    {
        private readonly PlatformServerFixture _fixture;

        public HubTests(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// A new SessionInstance wraps the fixture's single signed-in session each time. The Submit
        /// test depends on the personal domain chosen here when it expects domainKey=personal in
        /// the posted query.
        /// </summary>
        private SessionInstance session()
        {
            // the hub is reached through the signed-in user's domain
            return new SessionInstance(_fixture.Session.Session, _fixture.Session.Session.PersonalDomain, null);
        }

        [Fact]
        public void HubControllerSubmitPostsThePackedEventAndUnpacksTheReply()
        {
            // The reply carries "Replied" and the request carries "Sent", so the assertions can
            // tell which direction each entity travelled.
            var reply = new PackedServiceCall<CommandEvent>(new[] { new EntityData("Order").Id(7).String("Name", "Replied") }, new CommandEvent().Name("Approved"));
            // The result is keyed by a path without a leading slash, while recorded requests carry
            // one. Both sides use AsyncServiceCall.JsonSettings, so the reply decodes the same way
            // the request is decoded below.
            _fixture.Server.SetJsonResult("hub/Command", JsonConvert.SerializeObject(reply, AsyncServiceCall.JsonSettings));
            // The app name given here is what the sent event reports as AppName, as the last
            // assertions check.
            var controller = new HubController(new ControllerSettings(session()), new ControllerState(), "alnevan_Orders");

            // Submit reports through a callback, and Wait blocks until that callback hands over
            // the result.
            var result = PlatformServerFixture.Wait<DataResult<ServiceCall<CommandEvent>>>(done => controller.Submit(
                new CommandEvent().Name("Approve"), new[] { new EntityData("Order").Id(7).String("Name", "Sent") }, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("Approved", result.Result.Event.Name());
            Assert.Equal("Replied", result.Result.EntityDatas.Single().String("Name"));
            // Filtering by path and taking the last match picks this test's post even when other
            // tests have posted to the same server.
            var request = _fixture.Server.Requests.Last(r => r.Path == "/hub/Command");
            Assert.Contains("domainKey=personal", request.Query);
            // The body is the packed call itself, so the data and strings arrays must be unpacked
            // together to read the entity back.
            var sent = JsonConvert.DeserializeObject<PackedServiceCall<CommandEvent>>(request.Body, AsyncServiceCall.JsonSettings);
            Assert.Equal("Sent", Packer.Unpack(sent.Data, sent.Strings).Single().String("Name"));
            Assert.Equal(("Approve", "alnevan_Orders"), (sent.Event.Name(), sent.Event.AppName()));
            // The test never sets an EventId, so a non-empty one shows that Submit assigns it
            // before posting.
            Assert.NotEqual(Guid.Empty, sent.Event.EventId());
        }

        [Fact]
        public void HubControllerHandsAFailedPostToTheHandlerAsAnError()
        {
            // RewriteUrl is static, so setting it redirects every HubController; the finally block
            // resets it to null so other tests on the shared fixture are not sent to the dead
            // host.
            var controller = new HubController(new ControllerSettings(session()), new ControllerState(), "alnevan_Orders");
            HubController.RewriteUrl = "127.0.0.1";   // a hub host that does not answer
            try
            {
                // No entity data is passed; the handler must still be called, which Wait needs in
                // order to return at all.
                var result = PlatformServerFixture.Wait<DataResult<ServiceCall<CommandEvent>>>(done => controller.Submit(new CommandEvent().Name("Approve"), null, r => done(r)));
                Assert.False(result.CompletedWithoutErrors);
                // A failed post still yields a non-null Result, with the failure carried only by
                // CompletedWithoutErrors.
                Assert.NotNull(result.Result);
            }
            finally
            {
                HubController.RewriteUrl = null;
            }
        }

        [Fact]
        public void LegacyHubRequestPostsThePackedEntityToTheLegacyHub()
        {
            // The legacy path works with a single LegacyEntity rather than an array of EntityData.
            var replyEntity = new LegacyEntity("Order");
            replyEntity.AddAttribute("Name", alnevan.galnelio.entity.EntityAttributeDataType.Text, "Replied");
            var reply = new LegacyPackedServiceCall<LegacyGetCommandsEvent>(replyEntity, new LegacyGetCommandsEvent { StepName = "Open" });
            _fixture.Server.SetJsonResult("legacyhub/GetCommands", JsonConvert.SerializeObject(reply, AsyncServiceCall.JsonSettings));
            var sentEntity = new LegacyEntity("Order");
            sentEntity.AddAttribute("Name", alnevan.galnelio.entity.EntityAttributeDataType.Text, "Sent");
            // Unlike HubController, this request takes no app name; it is built from controller
            // state and service settings only.
            var request = new LegacyHubServiceRequest<LegacyGetCommandsEvent>(new ControllerState(), new ServiceSettings(session()));

            // The attribute name on the event and the single entity are posted together to
            // legacyhub/GetCommands.
            var result = PlatformServerFixture.Wait<DataResult<LegacyServiceCall<LegacyGetCommandsEvent>>>(done => request.Submit(new LegacyGetCommandsEvent { Attribute = "Commands" }, sentEntity, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("Open", result.Result.Event.StepName);
            Assert.Equal("Replied", result.Result.EntityData.GetValueText("Name"));
            var recorded = _fixture.Server.Requests.Last(r => r.Path == "/legacyhub/GetCommands");
            var sent = JsonConvert.DeserializeObject<LegacyPackedServiceCall<LegacyGetCommandsEvent>>(recorded.Body, AsyncServiceCall.JsonSettings);
            // The legacy body is packed by EntityPacker, not Packer; its Unpack returns a
            // container whose Entities hold the decoded entity.
            Assert.Equal("Sent", alnevan.galnelio.entity.loader.pack.EntityPacker.Unpack(sent.Data, sent.Strings).Entities.Single().GetValueText("Name"));
        }

        [Fact]
        public void MessageActionControllerPostsTheActionToTheHubBackend()
        {
            // The reply is raw JSON whose property names must match the result's properties for
            // the tuple assertion below to pass.
            _fixture.Server.SetJsonResult("Hub/MessageAction", "{\"TaskLabel\":\"Review\",\"ResultMessage\":\"Approved\",\"ActivationRequired\":true}");

            // This controller is built straight from a base URI and Execute returns its result
            // synchronously, so no Wait is needed.
            var result = new MessageActionController(_fixture.Server.BaseUri).Execute("acme", 7, "Approval", "Approve", 3);

            Assert.Equal(("Review", "Approved", true), (result.TaskLabel, result.ResultMessage, result.ActivationRequired));
            var request = _fixture.Server.Requests.Last(r => r.Path == "/Hub/MessageAction");
            // Only the message action and the entity id are checked in the query; the other
            // arguments are not asserted.
            Assert.Contains("messageAction=Approve", request.Query);
            Assert.Contains("entityId=7", request.Query);
        }

        /// <summary>
        /// Round-trips any Propertied object through its Definition XML text and the given
        /// constructor, so the result shares nothing with the source but that text; most definition
        /// tests rely on it.
        /// </summary>
        static T reload<T>(Propertied source, Func<PropertyCollection, T> create)
        {
            return create(new PropertyCollection(XElement.Parse(source.Definition)));
        }

        /// <summary>
        /// Builds a root Order (id 7) with two existing lines (ids 11 and 12). SetInitial with true
        /// records these values as the baseline, so a fresh order reports no modifications, as the
        /// change-tracking test checks. Note is set to null, so it exists but holds no value.
        /// </summary>
        static EntityData order()
        {
            var line1 = new EntityData("Line").Id(11).SetInitial(e => e.String("Name", "Bolt").Decimal("Qty", 2m), true);
            var line2 = new EntityData("Line").Id(12).SetInitial(e => e.String("Name", "Nut").Decimal("Qty", 5m), true);
            return new EntityData("Order").Id(7).DomainKey("dk").PartitionId(3).HubPath("Orders\\Open")
                .SetInitial(e => e
                    .String("Name", "Acme")
                    .Integer("Count", 42)
                    .Decimal("Total", 12.5m)
                    .Boolean("Done", false)
                    .DateTime("Due", new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc))
                    .Guid("Key", new Guid("0c4e2a4c-3b4f-4d2e-9a43-6b1f0f6f0a11"))
                    .String("Note", null)
                    .Add("Lines", new[] { line1, line2 }, EntityAttributeDataItemState.Existing), true);
        }

        [Fact]
        public void EntityDataPacksAndUnpacksWithStatesSharedEntitiesAndCycles()
        {
            var root = order();
            // These edits make Name, Lines and Owner differ from the baseline, which is exactly
            // the set of modified names expected after unpacking.
            root.String("Name", "Acme Ltd");
            var lines = root.Entities("Lines").ToArray();
            root.Remove("Lines", lines[1]);
            root.Add("Owner", lines[0]);                 // the same entity reached twice
            lines[0].Add("Order", root);                 // and a cycle back to the root

            byte[] data, strings;
            // Pack writes two outputs, the record bytes and a string table, and Unpack needs both.
            Packer.Pack(new[] { root }, out data, out strings);
            var copy = Packer.Unpack(data, strings).Single();

            // Identity fields such as id, domain key, partition and hub path travel with the
            // packed entity, not only its attributes.
            Assert.Equal(("Order", 7L, "dk", 3L, "Orders\\Open"), (copy.EntityDef(), copy.Id(), copy.DomainKey(), copy.PartitionId(), copy.HubPath()));
            Assert.Equal(("Acme Ltd", 42L, 12.5m, false), (copy.String("Name"), copy.Integer("Count"), copy.Decimal("Total"), copy.Boolean("Done")));
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc), copy.DateTime("Due"));
            // DateTime equality compares ticks only and ignores Kind, so the UTC kind needs its
            // own assertion.
            Assert.Equal(DateTimeKind.Utc, copy.DateTime("Due").Kind);
            Assert.Equal(new Guid("0c4e2a4c-3b4f-4d2e-9a43-6b1f0f6f0a11"), copy.Guid("Key"));
            Assert.True(copy.HasAttribute("Note") && copy.IsEmpty("Note"));
            // Names are sorted for a stable comparison. Due, Count and the rest are absent because
            // they still equal their initial values.
            Assert.Equal(new[] { "Lines", "Name", "Owner" }, copy.ModifiedAttributeNames().OrderBy(n => n));
            Assert.Equal(new[] { "Bolt" }, copy.Entities("Lines").Select(l => l.String("Name")));
            // The line taken out before packing is still listed under Removed after unpacking, so
            // removals survive the trip.
            Assert.Equal(new[] { "Nut" }, copy.Removed("Lines").Select(l => l.String("Name")));
            // Assert.Same checks reference identity: an entity reached twice is unpacked once and
            // shared.
            Assert.Same(copy.Entities("Lines").Single(), copy.Entity("Owner"));
            // The cycle back to the root resolves to the unpacked root object itself, not to a
            // second copy.
            Assert.Same(copy, copy.Entity("Owner").Entity("Order"));

            // the same packing carries entities inside a hub event's properties
            var entry = new CopyEntry(root);
            // CopyEntry stores the entity in its properties, so a reload through XML must unpack
            // it again.
            var copied = reload(entry, p => new CopyEntry(p)).EntityData();
            Assert.Equal("Acme Ltd", copied.String("Name"));
        }

        [Fact]
        public void EntityDataTracksChangesResolvesPathsAndValidates()
        {
            var root = order();
            Assert.False(root.IsModified);
            root.Decimal("Total", 99m);
            Assert.True(root.Modified("Total"));
            // Tracking compares against the initial value: 12.5 to 99 marks Total modified, and
            // going back to 12.5 clears it.
            root.Decimal("Total", 12.5m);                // back to the initial value
            Assert.False(root.IsModified);
            // Reading an attribute that was never defined throws instead of returning a default.
            Assert.Throws<NoDefinedValueAttributeException>(() => root.Integer("Missing"));

            root.Replace("Lines", new[] { root.Entities("Lines").First() });
            Assert.Equal(new[] { 12L }, root.Removed("Lines").Select(l => l.Id()));
            Assert.Equal(new[] { PersistenceType.Remove }, root.PersistenceStates().Select(s => s.PersistenceType));
            // SetUnchanged makes the current values the new baseline and drops the removed list.
            root.SetUnchanged();
            Assert.False(root.IsModified);
            Assert.Empty(root.Removed("Lines"));

            var line = root.Entities("Lines").Single();
            // Parts 21, 22 and 23 are added under the one remaining line to test path resolution
            // and validation below.
            line.Add("Parts", new[] { new EntityData("Part").Id(21), new EntityData("Part").Id(22), new EntityData("Part").Id(23) });
            var text = root.ToString();
            Assert.Contains("Order DomainKey: dk Id: 7", text);
            Assert.Contains("Name: Acme", text);

            // While this hub instance is active, its ItemsContext narrows the Lines.Parts path for
            // this line. The index 2 picks the third part, so Resolve yields only id 23. The
            // instance is disposed at the end of the block.
            using (var hub = new TestHubInstance { ItemsContext = new ItemsContext("Lines.Parts", new long[] { 2 }, line.Id()) })
            {
                var found = new List<EntityData>();
                // Resolve hands its matches to a callback rather than returning them.
                root.Resolve("Lines.Parts", r => found.AddRange(r));
                Assert.Equal(new[] { 23L }, found.Select(p => p.Id()));
            }

            var failed = new List<string>();
            root.ValidationFailed += (s, e) => failed.Add("order");
            line.ValidationFailed += (s, e) => failed.Add("line");
            // IdBelow with a limit of 23 passes parts 21 and 22 but fails part 23, so validation
            // returns false. The failure is raised on the line first and then on the order, which
            // matches the recorded order.
            Assert.False(root.Validate(new IdBelow(new alnevan.galnelio.hub.validation.IsRequired().EntityPath("Lines.Parts"), 23)));
            Assert.Equal(new[] { "line", "order" }, failed);

            // an unchanged copy of added lines takes them as existing and leaves the original as it was
            var added = new EntityAttributeData(root, AttributeState.Modified, new[] { new EntityData("Line") }, new[] { EntityAttributeDataItemState.Added }, null);
            // Cloning as Unchanged turns the Added item state into Existing, while the original
            // keeps Added.
            var unchanged = (EntityAttributeData)added.Clone(AttributeState.Unchanged);
            Assert.Equal((EntityAttributeDataItemState.Added, EntityAttributeDataItemState.Existing), (added.States.Single(), unchanged.States.Single()));
            // An attribute built with null values clones to an empty, unchanged attribute.
            var none = new EntityAttributeData(root, AttributeState.Modified, null, null, null).Clone(AttributeState.Unchanged);
            Assert.Equal((AttributeState.Unchanged, true), (none.ChangeState, none.IsEmpty));

            // a packed list attribute that carries no value has no records, so nothing below it is modified
            var bare = Packer.Unpack(new[] { (byte)1, FieldStructure.PackedEntity.Full, FieldStructure.Entity.Attributes, (byte)1,
                FieldStructure.Attribute.Name, (byte)0, FieldStructure.Attribute.Type, (byte)AttributeType.Entity,
                FieldStructure.Attribute.EndOfAttribute, FieldStructure.Entity.EndOfEntity }, new byte[] { 1, 5, (byte)'L', (byte)'i', (byte)'n', (byte)'e', (byte)'s' }).Single();
            Assert.False(bare.IsModified);
        }

        /// <summary>
        /// fill does nothing here, so the only behaviour this test hub adds is the ItemsContext the
        /// test assigns.
        /// </summary>
        class TestHubInstance : HubInstance
        {
            protected override void fill(EntityData entityData, IEnumerable<FillInclusion> fillInclusions) { }
        }

        /// <summary>
        /// A validator that passes an entity only when its Id is below the limit. The base
        /// Validation supplies the entity path the check is applied to.
        /// </summary>
        class IdBelow : alnevan.galnelio.hub.validation.Validator
        {
            private readonly long _limit;
            public IdBelow(alnevan.galnelio.hub.validation.Validation validation, long limit) : base(validation) { _limit = limit; }
            public override bool IsValid(EntityData entityData) { return entityData.Id() < _limit; }
        }

        /// <summary>
        /// Trace of the first row: Total 12.5 &gt; 10, Name equals the expected "Acme", Done is
        /// false but Due is before the bound so the AnyOf group holds, line names Bolt and Nut are
        /// distinct, and Note has no value. The other rows fail on Total 9 and on Name "Other".
        /// </summary>
        [Theory]
        [InlineData("Acme", 12.5, true)]
        [InlineData("Acme", 9, false)]
        [InlineData("Other", 12.5, false)]
        public void ConditionsBuiltFluentlyEvaluateAgainstEntityData(string name, double total, bool expected)
        {
            // The total arrives as double because C# attribute arguments cannot be decimal, so it
            // is cast here.
            var root = order().String("Name", name).Decimal("Total", (decimal)total);
            var conditions = new List<HubCondition>();
            // Each chained call appends to the list, and the AllOfCondition below requires every
            // appended condition to hold.
            new ConditionBuilder(conditions)
                .Data("Total").GreaterThan("10")
                .Data("Name").EqualTo("[Attribute(Expected)]")
                .AnyOf(b => b.Data("Done").IsTrue().Data("Due").LessThan("2025-01-01"))
                .Data("Lines").IsDistinct("Name")
                .Data("Note").HasNoValue();
            // Evaluating the reloaded condition checks that the whole condition tree survives XML
            // as well as evaluating correctly.
            var condition = reload(new AllOfCondition(conditions), p => new AllOfCondition(p));

            // The second entity supplies the value that "[Attribute(Expected)]" refers to.
            var expectations = new EntityData("Expect").String("Expected", "Acme");
            Assert.Equal(expected, ConditionEvaluator.Evaluate(condition, root, expectations));
        }

        [Fact]
        public void LegacyWhereClausesBecomeHubConditions()
        {
            // Names carry an "Order." prefix; the converted conditions use paths without it, as
            // the Select over Path shows.
            Conditional rule(string name, OperatorType op, string value) =>
                new Conditional { Type = ConditionalType.Attribute, Name = "Order." + name, Operator = op, Value = value };
            var where = new List<Conditional>
            {
                rule("Name", OperatorType.Equals, "Acme"),
                new Conditional { Type = ConditionalType.Or, Conditionals = new List<Conditional> { rule("Total", OperatorType.IsGreaterThan, "100") } },
                new Conditional { Type = ConditionalType.And, Conditionals = new List<Conditional> { rule("Note", OperatorType.IsNull, null) } },
                new Conditional { Type = ConditionalType.Attribute, Name = "Order.Due", Operator = OperatorType.IsLessThan, Value = "-7",
                    ComparisonType = ComparisonType.Date, DateType = DateType.CurrentDateOffset, DateOffsetType = DateOffsetType.Day },
            };

            var condition = where.ToCondition();

            var all = Assert.IsType<AllOfCondition>(condition);
            // The Or group folds the preceding Name rule and its own Total rule into one AnyOf,
            // which becomes the first member of the AllOf.
            var any = Assert.IsType<AnyOfCondition>(all.First());
            Assert.Equal(new[] { "Name", "Total" }, any.Cast<DataCondition>().Select(c => c.Path()));
            // The And group holding one rule becomes a plain DataCondition at the second position,
            // with IsNull mapped to HasNoValue.
            var note = Assert.IsType<DataCondition>(all.ElementAt(1));
            Assert.Equal(("Note", DataConditionType.HasNoValue), (note.Path(), note.ConditionType()));
            // A current-date offset of "-7" in days becomes a date offset of -7 days on the
            // condition.
            Assert.Equal(-7, ((DataCondition)all.Last()).DateOffset().Days());
            // The test expects order()'s fixed Due to lie more than seven days before now, so the
            // date rule holds along with Name and Note.
            Assert.True(ConditionEvaluator.Evaluate(condition, order()));
            // A Due of now is not earlier than now minus seven days, so the whole condition fails.
            Assert.False(ConditionEvaluator.Evaluate(condition, order().DateTime("Due", DateTime.UtcNow)));

            var fromParameter = new List<Conditional> { new Conditional { Type = ConditionalType.Attribute, Name = "Order.Due",
                Operator = OperatorType.IsGreaterThan, Parameter = "Start", ComparisonType = ComparisonType.Date } }.ToCondition();
            // A rule that names a parameter instead of a value gets a "{Parameters.Start}"
            // placeholder as its value.
            Assert.Equal("{Parameters.Start}", Assert.IsType<DataCondition>(fromParameter).Value());
        }

        [Fact]
        public void AttributeFormatterFormatsValuesAlongPaths()
        {
            var formatter = new AttributeFormatter();
            var root = order();
            EntityAttributeDataType type;

            root.Decimal("Total", 1234.5678m);
            // 1234.5678 with the "0.00" format rounds to 1234.57. The expected text is built with
            // ToString so the test holds under any culture's decimal separator.
            Assert.Equal(1234.57m.ToString(), formatter.AttributeToString(root, "Total", null, "0.00"));
            // A path into a list attribute formats the first line's Name and reports the
            // attribute's data type through the out parameter.
            Assert.Equal("Bolt", formatter.AttributeToString(root, "Lines.Name", out type));
            Assert.Equal(EntityAttributeDataType.Text, type);
            Assert.Equal(new DateTime(2024, 5, 6).ToString("yyyy-MM-dd"), formatter.AttributeToString(root, "Due", null, "yyyy-MM-dd"));
            Assert.Equal("42", formatter.AttributeToString(root, "Count"));
            // The null Note formats as an empty string rather than throwing.
            Assert.Equal("", formatter.AttributeToString(root, "Note"));
        }

        [Fact]
        public void LabelPathEvaluatorPicksTheFirstPathWhoseConditionHolds()
        {
            // Paths are tried in order and the default is used when none applies. With order(),
            // Done is false so Code is skipped, and Total 12.5 > 10 picks Title; with Total 1
            // nothing matches and Name is returned.
            var labelPaths = new LabelPathCollection().Default("Name");
            labelPaths.Add(new LabelPath().Path("Code").Condition(new DataCondition().Path("Done").ConditionType(DataConditionType.IsTrue)));
            labelPaths.Add(new LabelPath().Path("Title").Condition(new DataCondition().Path("Total").ConditionType(DataConditionType.GreaterThan).Value("10")));
            labelPaths = reload(labelPaths, p => new LabelPathCollection(p));

            Assert.Equal("Title", LabelPathEvaluator.Evaluate(labelPaths, order()));
            Assert.Equal("Name", LabelPathEvaluator.Evaluate(labelPaths, order().Decimal("Total", 1m)));
        }

        [Fact]
        public void HubDefinitionRoundTripsThroughXml()
        {
            var editForm = new alnevan.galnelio.hub.definition.form.Form<HubForm>("Form");
            editForm.Name("Edit");
            editForm.Title("Edit order");
            editForm.Operation(new alnevan.galnelio.hub.definition.form.Operation("Operation").Name("Save")
                .Action(new FormItemAction().Path("Lines").Mode(ItemActionMode.Add)));
            // The definition nests a map directive with assignments and a mapping, plus a form, a
            // log action and a query, so one reload covers many definition kinds at once.
            var hubDef = new HubDef().Name("alnevan_Orders.Order").Label("Orders").EntityDef("Order")
                .Step(new Step().Name("Open")
                    .TaskDef(new TaskDef().Name("Review").ViewDef("OrderView"))
                    .Command(new Command().Name("Approve").Label("Approve")
                        .Directive(new MapDirective().MapDef("ToInvoice").From(MapFrom.Default)
                            .Assignment(new IntegerAssignment().Value(5).To("Count"))
                            .Assignment(new Resolve().ResolvePath("Partition.Name").ToText(new MappingToText().Separator(", ")).To("Name"))
                            .Mapping(new Mapping().From("Total").To("Amount").AppliesWhen(AppliesWhenType.Always)))
                        .Directive(new StepToDirective())))
                .ViewDef(new ViewDef().Title("Order"))
                .Form(editForm)
                .LogAction(new alnevan.galnelio.hub.definition.logaction.Form().FormName("Edit").Label("Edit"))
                .Query(new Query().Name("Open").EntityDef("Order").Scope(QueryScope.Domain).Sort("Total").Descending().FunctionExplicit("Sum", "Lines.Qty"));

            var copy = reload(hubDef, p => new HubDef(p));

            // Equal Definition text shows the XML round trip loses nothing; the later assertions
            // check that each element reloads as the right typed object.
            Assert.Equal(hubDef.Definition, copy.Definition);
            var command = copy.Steps().Single().Commands().Single();
            var map = Assert.IsType<MapDirective>(command.Directives().First());
            Assert.IsType<StepToDirective>(command.Directives().Last());
            Assert.Equal(5L, Assert.IsType<IntegerAssignment>(map.Assignments().First()).Value());
            Assert.Equal(", ", Assert.IsType<Resolve>(map.Assignments().Last()).ToText().Separator());
            Assert.Equal("Amount", map.Mappings().Single().To());
            var form = copy.Forms().Single();
            Assert.Equal("Edit order", form.Title());
            Assert.Equal("Lines", Assert.IsType<FormItemAction>(form.Operations().Single().Actions().Single()).Path());
            Assert.Equal("Edit", Assert.IsType<alnevan.galnelio.hub.definition.logaction.Form>(copy.LogActions().Single()).FormName());
            var query = copy.Queries().Single();
            Assert.Equal(QueryScope.Domain, query.Scope());
            Assert.Equal(alnevan.galnelio.hub.query.sort.SortDirection.Descending, query.Sorts().Single().Direction());
            Assert.Equal("Lines.Qty", Assert.IsType<alnevan.galnelio.hub.query.explicits.FunctionExplicit>(query.Explicits().Single()).Path());
        }

        /// <summary>
        /// Each theory case gets a fresh directive instance, so the condition set in the test never
        /// carries over between cases.
        /// </summary>
        public static IEnumerable<object[]> Directives()
        {
            yield return new object[] { new CopyDirective() };
            yield return new object[] { new TaskDirective() };
            yield return new object[] { new DeleteDirective() };
            yield return new object[] { new PersistDirective() };
            yield return new object[] { new ValidateDirective() };
            yield return new object[] { new RequestElectronicSignatureDirective() };
            yield return new object[] { new MessageDirective() };
            yield return new object[] { new TransportDirective().ToSource(true) };
        }

        [Theory]
        [MemberData(nameof(Directives))]
        public void DirectivesReloadAsTheirOwnKind(Directive directive)
        {
            // A condition is attached so the reload is checked for the condition as well as for
            // the directive's kind.
            directive.Condition(new DataCondition().Path("Done").ConditionType(DataConditionType.IsTrue));
            var command = reload(new Command().Name("Go").Directive(directive), p => new Command(p));
            var loaded = command.Directives().Single();
            // This checks the exact type, so a directive that reloads as a base or sibling kind
            // fails.
            Assert.IsType(directive.GetType(), loaded);
            Assert.Equal("Done", Assert.IsType<DataCondition>(loaded.Condition()).Path());
        }

        [Fact]
        public void VisualTreeRoundTripsThroughXml()
        {
            var view = new ViewDef().Title("Order");
            var panel = new Panel().Title("Main");
            panel.Add(new TextBox().Path("Name").Label("Name").Lines(2));
            panel.Add(new TagBox().LabelPath(new LabelPath().Path("Code")));
            view.Add(panel);
            view.Add(new Items().Path("Lines").Label("Lines")
                .Field(new TextBoxItemsField().Path("Name").HeaderLabel("Name"))
                .Field(new NumberItemsField().Path("Qty"))
                .Field(new CostUnitItemsField().Path("Cost"))
                .Insert(new ItemsInsert().Disabled(true)));

            var copy = reload(view, p => new ViewDef(p));

            Assert.Equal(view.Definition, copy.Definition);
            var copiedPanel = Assert.IsType<Panel>(copy.First());
            Assert.Equal(2, Assert.IsType<TextBox>(copiedPanel.First()).Lines());
            Assert.Equal("Code", Assert.IsType<TagBox>(copiedPanel.Last()).LabelPaths().Single().Path());
            var items = Assert.IsType<Items>(copy.Last());
            Assert.Equal(new[] { typeof(TextBoxItemsField), typeof(NumberItemsField), typeof(CostUnitItemsField) }, items.Fields().Select(f => f.GetType()));
            // The test gives this field only a Path, yet its container reports 5 members, so that
            // count comes from the field type itself.
            Assert.Equal(5, ((IItemsFieldContainer)items.Fields().Last()).Count());
            Assert.True(items.Insert().Disabled());
        }

        [Fact]
        public void LegacyHubDefinitionsRoundTripThroughTheirLoaders()
        {
            var actorLoader = new LegacyHubActorLoader();
            // CreateXml and CreateFromXml are used as a pair to check that type, group and name
            // all survive.
            var actor = actorLoader.CreateFromXml(actorLoader.CreateXml(new LegacyHubActor { Type = LegacyHubActorType.Group, Group = "Buyers", Name = "Purchasing" }));
            Assert.Equal((LegacyHubActorType.Group, "Buyers", "Purchasing"), (actor.Type, actor.Group, actor.Name));

            var command = new LegacyHubCommand { Name = "Approve", Label = "Approve", Actors = "Buyers" };
            command.Operations.Add(new LegacyTaskOperation { Name = "Review", Actor = "Buyers", Subject = "Please review" });
            command.Operations.Add(new LegacySaveOperation { Name = "Store", Actor = "Clerk" });
            command.VisibleWhen.Add(new Conditional { Type = ConditionalType.Attribute, Name = "Order.Total", Operator = OperatorType.IsGreaterThan, Value = "10" });
            var loader = new LegacyHubCommandLoader();
            var xml = loader.CreateXml(command);
            var copy = loader.CreateFromXml(xml);

            // Serializing the loaded copy again must give the same XML text as the first
            // serialization.
            Assert.Equal(xml.ToString(), loader.CreateXml(copy).ToString());
            var task = Assert.IsType<LegacyTaskOperation>(copy.Operations.First());
            Assert.Equal("Store", Assert.IsType<LegacySaveOperation>(copy.Operations.Last()).Name);
            Assert.Equal(("Review", "Please review"), (task.Name, task.Subject));
            Assert.Equal("Order.Total", copy.VisibleWhen.Single().Name);
            // The copy constructor keeps the save operation's Actor.
            Assert.Equal("Clerk", Assert.IsType<LegacySaveOperation>(new LegacyHubCommand(command).Operations.Last()).Actor);
        }

        [Fact]
        public void DateTimeAssignmentAndLegacySaveActorSurviveAReload()
        {
            // This DateTime has an unspecified Kind, and the reloaded assignment must equal it
            // exactly.
            var due = new DateTime(2024, 5, 6, 7, 8, 0);
            var map = reload(new MapDirective().Assignment(new DateTimeAssignment().Value(due).To("Due")), p => new MapDirective(p));
            Assert.Equal(due, Assert.IsType<DateTimeAssignment>(map.Assignments().Single()).Value());

            var command = new LegacyHubCommand { Name = "Store" };
            command.Operations.Add(new LegacySaveOperation { Name = "Store", Actor = "Clerk" });
            var loader = new LegacyHubCommandLoader();
            Assert.Equal("Clerk", Assert.IsType<LegacySaveOperation>(loader.CreateFromXml(loader.CreateXml(command)).Operations.Single()).Actor);
        }

        [Fact]
        public void LegacyDataSourceBecomesAHubQuery()
        {
            var dataSource = new DataSource { Name = "OpenOrders", PartitionScope = PartitionScope.Domain };
            dataSource.From.Add(new From { EntityDef = "Order" });
            dataSource.Sort.Add(new Sort { FieldName = "Order.Total", Direction = Sort.SortOrder.Descending });
            dataSource.Where.Add(new Conditional { Type = ConditionalType.Attribute, Name = "Order.Name", Operator = OperatorType.Contains, Value = "Ac" });

            // ToQuery maps name, the From entity and partition scope onto the query and strips the
            // "Order." prefix from the sort and where paths.
            var query = dataSource.ToQuery();

            Assert.Equal(("OpenOrders", "Order", QueryScope.Domain), (query.Name(), query.EntityDef(), query.Scope()));
            var sort = query.Sorts().Single();
            Assert.Equal(("Total", alnevan.galnelio.hub.query.sort.SortDirection.Descending), (sort.Path(), sort.Direction()));
            Assert.Equal("Name", Assert.IsType<DataCondition>(query.Condition()).Path());
        }

        [Fact]
        public void HubEventsCarryTheirPathsInfosAndEntitiesThroughXml()
        {
            var info = new HubInfo().NotificationEntityDef(new alnevan.galnelio.hub.data.NotificationEntityDef(new PropertyCollection("NotificationEntityDef").String("Name", "Order")));
            var getInfo = new GetHubInfoEvent().Info(info);
            // Trace of the path: AppName is the part before the first '.', PathWithoutTasks keeps
            // the text up to the step, and the trailing segment Review is listed as a task.
            getInfo.HubPath(new HubPath("alnevan_Orders.Order\\Open\\Review"));

            var copy = new GetHubInfoEvent(new PropertyCollection(XElement.Parse(getInfo.Definition)));

            Assert.Equal("alnevan_Orders", copy.AppName());
            Assert.Equal("alnevan_Orders.Order\\Open", copy.HubPath().PathWithoutTasks());
            Assert.Equal(new[] { "Review" }, copy.HubPath().Tasks());
            Assert.Equal("Order", copy.Info().NotificationEntityDefs().Single().Properties.String("Name"));

            // The flow state keeps its step event and carries its target entities through its XML
            // Definition, as the next two assertions read back.
            var state = new HubFlowState().StepEvent(new alnevan.galnelio.hub.step.StepEvent(new HubPath("H\\S"))).TargetEntityDatas(new[] { order() });
            Assert.Equal("H\\S", state.StepEvent().HubPath().Path());
            Assert.Equal("Acme", new HubFlowState(new PropertyCollection(XElement.Parse(state.Definition))).TargetEntityDatas().Single().String("Name"));
            Assert.NotNull(new alnevan.galnelio.hub.config.GetConfigEvent().Info(new alnevan.galnelio.hub.config.HubConfigInfo()).Info());

            var commands = new ItemCommandsInfo().EntityId(4).CommandInfo(new ItemsCommandInfo().ItemsPath("Lines").Name("Split"));
            // After the reload, the command info must come back as ItemsCommandInfo and keep its
            // items path and name.
            var split = reload(commands, p => new ItemCommandsInfo(p)).CommandInfos().Single();
            Assert.Equal(("Lines", "Split"), (Assert.IsType<ItemsCommandInfo>(split).ItemsPath(), split.Name()));
        }

        [Fact]
        public void DirectiveEntriesReloadByNameAndFlatten()
        {
            var map = new MapEntry();
            map.Entry(new StoreEntry().Name("s").Entry(new ApplyEntry().Name("a")));
            var message = new MessageEntry().Name("m").EntityId(4);
            var @event = new alnevan.galnelio.hub.command.CommandEvent().Name("Approve").Entry(map).Entry(message);

            // Assigning Definition in the initializer rebuilds the event, and its entries are
            // recreated from the XML by name.
            var copy = new alnevan.galnelio.hub.command.CommandEvent { Definition = @event.Definition };

            // AllEntries flattens depth first: the map, then its store and the apply nested in it,
            // then the message. Entries lists only top-level entries, so the last one is the
            // message with entity id 4.
            Assert.Equal(new[] { typeof(MapEntry), typeof(StoreEntry), typeof(ApplyEntry), typeof(MessageEntry) }, copy.AllEntries().Select(e => e.GetType()));
            Assert.Equal(4L, copy.Entries().Last().EntityId());
        }
    }
}
