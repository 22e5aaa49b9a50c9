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
using alnevan.galnelio.common;
using alnevan.galnelio.entity.data.state;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.save;
using Xunit;
using PackVersion = alnevan.galnelio.entity.loader.pack.Version;

namespace alnevan.galnelio.Tests
{
    public class CoreTests
    {
        private static Entity sampleEntity()
        {
            var child = new Entity("App.Line", new EntityKey("d1|3|11|1|5"), "c-line") { Label = "Line 1" };
            child.SetValueInteger("Qty", 4);

            var entity = new Entity("App.Order", new EntityKey("d1|3|42|2|7"), "c-order")
            {
                Label = "Order 42",
                EntityDefLabel = "Order",
                SourceApp = "App",
                EntityType = EntityType.Document
            };
            entity.SetValueText("Name", "Crane <A&B>");
            entity.SetValueInteger("Count", 12);
            entity.SetValueNumber("Total", 1234.5m);
            entity.AddAttribute("Price", EntityAttributeDataType.Currency, 99.95m);
            entity.SetValueBoolean("Open", true);
            entity.SetValueDateTime("Due", new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc)).DataState = DataState.Modified;
            entity.SetValueGuid("Guid", new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"));
            entity.AddAttribute("Doc", EntityAttributeDataType.Xml, XElement.Parse("<Doc a=\"1\"><B/></Doc>"));
            var lines = new EntitySet();
            lines.AddEntity(child);
            lines.AddEntity(child);
            entity.SetValueEntity("Lines", lines);
            entity.ExternalRefs.Add(new EntityExternalRef { AppId = "ext", Id = "E-1" });
            entity.HubPath("hub/orders");
            return entity;
        }

        private static void assertSampleEntity(Entity entity)
        {
            Assert.Equal("App.Order", entity.EntityDef);
            Assert.Equal("d1|3|42|2|7", entity.Key.ToString());
            Assert.Equal("c-order", entity.ClientId);
            Assert.Equal("Order 42", entity.Label);
            Assert.Equal(EntityType.Document, entity.EntityType);
            Assert.Equal("Crane <A&B>", entity.GetValueText("Name"));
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
            Assert.Same(lines[0], lines[1]);
            Assert.Equal(4L, lines[0].GetValueInteger("Qty"));
            Assert.Equal("d1|3|11|1|5", lines[0].Key.ToString());
        }

        [Theory]
        [InlineData(PackVersion.One)]
        [InlineData(PackVersion.Two)]
        public void EntitySetXml_PackedByDefault_RoundTrips(PackVersion version)
        {
            var entitySet = new EntitySet { Name = "Orders", PartitionName = "P", DataSourceName = "App.Orders", Page = 2, PageSize = 50, TotalRecords = 101 };
            entitySet.AddEntity(sampleEntity());
            entitySet.Removed.Add(new Entity("App.Order", new EntityKey("d1|3|43|1|1")));

            XElement xml;
            using (new EntityPackOptionsScope(version))
            {
                xml = new EntitySetLoader().CreateXml(entitySet);
            }
            Assert.NotNull(xml.Attribute("Pack"));
            Assert.Null(xml.Element("Entities"));
            Assert.Equal((byte)version, Base64.Decode(xml.Attribute("Pack").Value)[0]);

            var loaded = new EntitySetLoader().CreateFromXml(XElement.Parse(xml.ToString()));
            Assert.Equal("Orders", loaded.Name);
            Assert.Equal("App.Orders", loaded.DataSourceName);
            Assert.Equal(2, loaded.Page);
            Assert.Equal(101, loaded.TotalRecords);
            Assert.Equal("d1|3|43|1|1", loaded.Removed.Single().Key.ToString());
            assertSampleEntity(loaded.Single());
            Assert.Equal(version == PackVersion.Two ? "hub/orders" : null, loaded.Single().HubPath());
            Assert.Equal(version == PackVersion.Two ? 1 : 0, loaded.Single().ExternalRefs.Count);
        }

        [Fact]
        public void EntitySetXml_ElementForm_RoundTripsWithReferences()
        {
            var entitySet = new EntitySet { DataSourceName = "App.Orders", Page = 1, PageSize = 10 };
            entitySet.AddEntity(sampleEntity());

            using (new ServiceOptionsScope(new ServiceOptions(true, false)))
            {
                var xml = new EntitySetLoader().CreateXml(entitySet);
                var entities = xml.Element("Entities").Elements("Entity").ToList();
                Assert.Single(entities);
                // the shared child is written once in full and then by its ReferenceId
                var lineXmls = xml.Descendants("Entity").Where(e => e.Attribute("EntityDef") == null).ToList();
                Assert.Single(lineXmls);
                Assert.NotNull(lineXmls[0].Attribute("ReferenceId"));

                var loaded = new EntitySetLoader().CreateFromXml(XElement.Parse(xml.ToString()));
                assertSampleEntity(loaded.Single());
                Assert.Equal("App.Orders", loaded.DataSourceName);
                Assert.True(XNode.DeepEquals(xml, new EntitySetLoader().CreateXml(loaded)));
            }
        }

        [Fact]
        public void EntityPacker_DamagedPack_Throws()
        {
            byte[] pack, strings;
            var entitySet = new EntitySet();
            entitySet.AddEntity(sampleEntity());
            EntityPacker.Pack(entitySet, out pack, out strings);

            Assert.Throws<EntityPackException>(() => EntityPacker.Unpack(pack.Take(pack.Length / 2).ToArray(), strings));
            Assert.Throws<EntityPackException>(() => EntityPacker.Unpack(new byte[] { 9 }, strings));
        }

        [Fact]
        public void Entity_CopyWithoutKeys_IsDeepAndKeepsSharedChildren()
        {
            var source = sampleEntity();
            var copy = new Entity(source, false, false);

            Assert.Equal(0, copy.Key.Id);
            Assert.Equal(3, copy.Key.PartitionId);
            Assert.Null(copy.ClientId);
            var lines = copy.GetValueEntityMultiple("Lines");
            Assert.NotSame(source.GetValueEntityMultiple("Lines")[0], lines[0]);
            Assert.Same(lines[0], lines[1]);
            Assert.Equal(0, lines[0].Key.Id);
            copy.SetValueText("Name", "changed");
            Assert.Equal("Crane <A&B>", source.GetValueText("Name"));
        }

        [Fact]
        public void HubEntity_ConvertsBothWays()
        {
            var entity = sampleEntity();
            var entityData = entity.EntityToEntityData();
            Assert.Equal(42, entityData.Id());
            Assert.Equal("Crane <A&B>", entityData.String("Name"));
            Assert.Equal(12, entityData.Integer("Count"));
            Assert.Equal(1234.5m, entityData.Decimal("Total"));
            Assert.Equal(new[] { "Due" }, entityData.ModifiedAttributeNames().ToArray());

            var back = entityData.EntityDataToEntity();
            Assert.Equal("d1|3|42|2|7", back.Key.ToString());
            Assert.Equal(12L, back.GetValueInteger("Count"));
            Assert.True(back.GetValueBoolean("Open"));
            var lines = back.GetValueEntityMultiple("Lines");
            Assert.Equal(4L, lines[0].GetValueInteger("Qty"));

            var aliased = new Entity("App.Order");
            aliased.SetValueText("Order.Name", "x");
            Assert.Equal("x", aliased.EntityToEntityDataNoAlias().String("Name"));
        }

        [Fact]
        public void ConditionalXml_RoundTrips_AndConditionsAreEvaluated()
        {
            var xml = XElement.Parse(
                "<Where><Attribute Name=\"Count\" DataType=\"Integer\"><IsGreaterThan>10</IsGreaterThan></Attribute>" +
                "<Or><Attribute Name=\"Name\"><Contains>zzz</Contains></Attribute>" +
                "<Attribute Name=\"Open\"><IsTrue/></Attribute></Or></Where>");
            var loader = new ConditionalLoader();
            var conditions = loader.CreateListFromXml(xml);
            Assert.Equal(ConditionalType.Or, conditions[1].Type);
            Assert.Equal(OperatorType.IsGreaterThan, conditions[0].Operator);
            Assert.Equal("10", conditions[0].Value);
            Assert.True(XNode.DeepEquals(loader.CreateXmlFromList(conditions, "Where"),
                loader.CreateXmlFromList(loader.CreateListFromXml(loader.CreateXmlFromList(conditions, "Where")), "Where")));

            var entity = sampleEntity();
            Assert.True(ConditionHelper.ConditionsMet(entity, conditions));
            entity.SetValueInteger("Count", 3);
            Assert.False(ConditionHelper.ConditionsMet(entity, conditions));
        }

        [Fact]
        public void DataSourceBuilder_BuildsDataSource_ThatRoundTripsThroughXml()
        {
            var dataSource = new DataSourceBuilder()
                .From("App.Order")
                .Where("Order.Id", OperatorType.Equals, "42")
                .ChildPartitionMode(DataSourceChildPartitionMode.All)
                .DataSource;
            dataSource.Name = "App.Orders";
            dataSource.Sort.Add(new Sort { FieldName = "Order.Name", Direction = Sort.SortOrder.Descending });

            Assert.Equal("Order", dataSource.From.Single().Alias);
            Assert.Equal(FromSourceType.Entity, dataSource.From.Single().Type);

            var loader = new DataSourceLoader();
            var xml = loader.CreateXml(dataSource);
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
            criteria.Parameters.SetParameterValue("Extra", "1");
            criteria.ParameterEntity = new Entity("App.Param") { Key = { PartitionId = 9 } };
            criteria.TaskShadowKeys = new List<Guid> { new Guid("0f8fad5b-d9cb-469f-a165-70867728950e") };
            Assert.Equal(string.Empty, dataSource.Parameters.GetParameterValue("Extra"));

            var loader = new DataSourceCriteriaLoader(null);
            var loaded = loader.CreateFromXml(XElement.Parse(loader.CreateXml(criteria).ToString()));
            Assert.Equal(3, loaded.Page);
            Assert.Equal(9, loaded.PartitionId);
            Assert.True(loaded.IncludeColumnDefs);
            Assert.Equal("Open", loaded.Parameters.GetParameterValue("Status"));
            Assert.Equal("1", loaded.Parameters.GetParameterValue("Extra"));
            Assert.Equal("App.Param", loaded.ParameterEntity.EntityDef);
            Assert.Equal(criteria.TaskShadowKeys, loaded.TaskShadowKeys);
        }

        [Fact]
        public void DefaultValueXml_RoundTrips_ForEachType()
        {
            var loader = new DefaultValueLoader();
            var entities = new EntitySet();
            entities.AddEntity(new Entity("App.Contact", new EntityKey("|1|5||")));
            var defaults = new DefaultValueBase[]
            {
                new DefaultText("abc"), new DefaultBoolean(true), new DefaultInteger(7), new DefaultNumber(1.5m),
                new DefaultCurrency(2.25m), new DefaultDate(true, "Week", 2, null),
                new DefaultEntity("Bob", "App.Contact", new EntityKey("|1|5||")), new DefaultEntity(entities, "")
            };
            foreach (var defaultValue in defaults)
            {
                var loaded = loader.CreateFromXml(XElement.Parse(loader.CreateXml(defaultValue).ToString()));
                Assert.Equal(defaultValue.GetType(), loaded.GetType());
                var expected = defaultValue.Value();
                var actual = loaded.Value();
                if (expected is EntitySet)
                    Assert.Equal(((EntitySet)expected).Single().Key.ToString(), ((EntitySet)actual).Single().Key.ToString());
                else
                    Assert.Equal(expected, actual);
            }
            Assert.Equal(DateTime.Today.AddDays(14), new DefaultDate(true, "Week", 2, null).Value());
        }

        [Fact]
        public void StateXml_RoundTripsLockState()
        {
            var loader = new StateLoader<EntityLock, EntityLockStateEnum>();
            var state = loader.CreateFromXml(XElement.Parse(
                "<State Id=\"5\" CurrentState=\"Locked\" CreatedDateTime=\"2026-01-02T03:04:05.0000000Z\" OwnerFirstName=\"Ann\" OwnerLastName=\"Lee\" PersonalDomainKey=\"pd\"/>"));
            Assert.Equal(EntityLockStateEnum.Locked, state.CurrentState);
            Assert.Equal(5, state.Id);
            Assert.Equal("Ann", state.OwnerFirstName);
            var again = loader.CreateFromXml(XElement.Parse(loader.CreateXmlFromState(state).ToString()));
            Assert.Equal(state.CreatedDateTime, again.CreatedDateTime);
            Assert.Equal(EntityLockStateEnum.Locked, again.CurrentState);
        }

        [Theory]
        [InlineData("Locked", EntityLockStateEnum.Locked)]
        [InlineData("locked", EntityLockStateEnum.Locked)]
        [InlineData("1", EntityLockStateEnum.Locked)]
        [InlineData("7", EntityLockStateEnum.Unlocked)]
        [InlineData("nonsense", EntityLockStateEnum.Unlocked)]
        [InlineData("", EntityLockStateEnum.Unlocked)]
        public void EnumHelper_ParsesNamesAndDefinedNumbers(string text, EntityLockStateEnum expected)
        {
            Assert.Equal(expected, EnumHelper<EntityLockStateEnum>.Parse(text, EntityLockStateEnum.Unlocked));
        }

        [Fact]
        public void ParameterHelper_ParsesAndFormatsPairs()
        {
            var parameters = ParameterHelper.CreateParameters("a=1;b=x=y;;c");
            Assert.Equal("1", parameters.GetParameterValue("a"));
            Assert.Equal("x=y", parameters.GetParameterValue("b"));
            Assert.Equal(string.Empty, parameters.GetParameterValue("c"));
        }
    }

    public class CoreTestsAgainstServer : IClassFixture<PlatformServerFixture>
    {
        private readonly PlatformServerFixture _fixture;

        public CoreTestsAgainstServer(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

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
            dataSource.Parameters.SetParameterValue("AttachEntitiesId", "5,9");
            var entitySet = new EntitySet();
            entitySet.AddEntity(order("first"));

            var saved = PlatformServerFixture.Wait<SaveResult>(done => controller.Save(dataSource, new DataSourceCriteria(dataSource), entitySet, r => done(r)));
            Assert.True(saved.CompletedWithoutErrors);
            var savedEntity = saved.EntitySet.Single();
            Assert.True(savedEntity.Key.Id > 0);
            Assert.Equal(new object[] { 5L, 9L }, savedEntity.Attributes.Where(a => a.Name == "AttachEntityId").Select(a => a.Value).ToArray());
            Assert.Contains(_fixture.Server.Requests, r => r.DataSources.Contains("App.SavedOrders") && r.Path.EndsWith("/domain/execute"));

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
            _fixture.Server.SetCommandResult("DataSource.LoadDefaults",
                new LoadDefaultsResultLoader(null).CreateXml(new LoadDefaultsResult { EntitySet = defaults }).ToString());

            var controller = new DataSourceController(_fixture.Settings, null);
            var request = new DataSourceLoadDefaultsRequest { DataSourceName = "App.Orders", SourceEntitySet = defaults };
            var result = PlatformServerFixture.Wait<DataResult<LoadDefaultsResult>>(done => controller.LoadDefaultEntitySet(request, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("default", result.Result.EntitySet.Single().GetValueText("Name"));
            Assert.Contains(_fixture.Server.Requests, r => r.Commands.Contains("DataSource.LoadDefaults"));
        }

        [Fact]
        public void EntityController_SavesThenGetsEntityById()
        {
            var controller = new EntityController(_fixture.Settings, null);
            var saved = PlatformServerFixture.Wait<SaveResult>(done => controller.SaveEntity(order("saved"), r => done(r)));
            Assert.True(saved.CompletedWithoutErrors);
            var id = saved.EntitySet.Single().Key.Id;

            var got = PlatformServerFixture.Wait<DataResult<Entity>>(done => controller.GetEntity("App.Order", id, r => done(r)));
            Assert.True(got.CompletedWithoutErrors);
            Assert.Equal(id, got.Result.Key.Id);
            Assert.Throws<ArgumentException>(() => controller.GetEntity("Order", id, r => { }));
        }

        [Fact]
        public void EntityController_LocksDeletesAndUnlocks()
        {
            _fixture.Server.SetCommandResult("Entity.Lock", "<State Id=\"7\" CurrentState=\"Locked\" OwnerFirstName=\"Ann\"/>");
            var controller = new EntityController(_fixture.Settings, null);
            var entity = new Entity("App.Order", new EntityKey("|3|42||"));

            var locked = PlatformServerFixture.Wait<DataResult<State<EntityLock, EntityLockStateEnum>>>(done => controller.LockEntity(entity, r => done(r)));
            Assert.True(locked.CompletedWithoutErrors);
            Assert.Equal(EntityLockStateEnum.Locked, locked.Result.CurrentState);
            Assert.Equal("Ann", locked.Result.OwnerFirstName);

            Assert.True(PlatformServerFixture.Wait<Result>(done => controller.UnlockEntity(entity, r => done(r))).CompletedWithoutErrors);
            Assert.True(PlatformServerFixture.Wait<Result>(done => controller.DeleteEntity(entity, "App", r => done(r))).CompletedWithoutErrors);
            var commands = _fixture.Server.Requests.SelectMany(r => r.Commands).ToList();
            Assert.Contains("Entity.Unlock", commands);
            Assert.Contains("Entity.DeleteEntity", commands);
        }

        [Fact]
        public void EntityController_GetsEntityDef_ThroughEntityDefLoader()
        {
            var entityDef = new EntityDef { Name = "Order", AppName = "App", Label = "Order", EntityType = EntityType.Document };
            entityDef.Attributes.Add(new EntityDefAttribute { Name = "Name", DataType = EntityAttributeDataType.Text, Label = "Name" });
            entityDef.Attributes.Add(new EntityDefAttribute { Name = "Count", DataType = EntityAttributeDataType.Integer });
            _fixture.Server.SetCommandResult("Entity.GetEntityDef", new EntityDefLoader().CreateXml(entityDef).ToString());

            var controller = new EntityController(_fixture.Settings, null);
            var result = PlatformServerFixture.Wait<DataResult<EntityDef>>(done => controller.GetEntityDef("App.Order", false, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("App", result.Result.AppName);
            Assert.Equal(EntityType.Document, result.Result.EntityType);
            Assert.Equal(EntityAttributeDataType.Integer, result.Result.Attributes.Get("Count").DataType);
            Assert.Equal(new[] { "Name", "Count" }, result.Result.Attributes.GetNames().ToArray());
        }

        [Fact]
        public void EntityBrowseController_BrowsesEntity()
        {
            var browsed = order("browsed");
            browsed.Key.Id = 77;
            _fixture.Server.SetCommandResult("EntityBrowse.Browse",
                new EntityBrowseResultLoader(null).CreateXml(new EntityBrowseResult { Entity = browsed }).ToString());

            var controller = new EntityBrowseController(_fixture.Settings, null);
            var result = PlatformServerFixture.Wait<DataResult<EntityBrowseResult>>(done => controller.Browse(new EntityBrowseRequest { EntityId = 77 }, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal(77, result.Result.Entity.Key.Id);
            Assert.Equal("browsed", result.Result.Entity.GetValueText("Name"));
        }
    }
}
