using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using alnevan.environment;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.blocks.loader;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.blockscript.runtime;
using alnevan.galnelio.blockscript.runtime.executor;
using alnevan.galnelio.blockscript.runtime.slot;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.guard;
using alnevan.galnelio.guard.loader;
using alnevan.galnelio.hook;
using alnevan.galnelio.hook.loader;
using alnevan.galnelio.scenario;
using alnevan.galnelio.scenario.loader;
using alnevan.galnelio.script;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.autonumber.loader;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.controller;
using alnevan.galnelio.datastore;
using alnevan.galnelio.exchangelist;
using alnevan.galnelio.export;
using alnevan.galnelio.file;
using alnevan.galnelio.import;
using alnevan.galnelio.outflow;
using alnevan.galnelio.outflow.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.loader;
using alnevan.galnelio.utility;
using alnevan.platformserver;
using alnevan.Platform.Feature.BlockScript.Executor.ForIndexes;
using Xunit;
using Environment = alnevan.environment.Environment;

namespace alnevan.galnelio.Tests
{
    public class ScriptTests
    {
        [Fact]
        public void EnvironmentEndPointsGiveEachStageItsOwnServiceAndLaunchHost()
        {
            var stages = Enum.GetValues(typeof(Environment)).Cast<Environment>().ToList();
            var serviceUrls = stages.Select(EnvironmentEndPoints.ServiceUrl).ToList();
            var launchUrls = stages.Select(EnvironmentEndPoints.LaunchUrl).ToList();

            // A stage missing from either switch falls through to the shared default host.
            Assert.DoesNotContain("https://service.vendor.example", serviceUrls);
            Assert.DoesNotContain("https://launch.vendor.example", launchUrls);
            Assert.Equal(stages.Count, serviceUrls.Distinct().Count());
            Assert.Equal(stages.Count, launchUrls.Distinct().Count());
            Assert.Equal("https://service.vendor.example", EnvironmentEndPoints.ServiceUrl((Environment)999));

            Assert.Equal("https://qalaunch.vendor.example/link/abc", EnvironmentEndPoints.LinkURL(Environment.QA, "abc"));
            Assert.Equal("https://sptlaunch.vendor.example/Account/PrintEula", EnvironmentEndPoints.PrintEula(Environment.SUPPORT));
            Assert.Equal("https://devlaunch.vendor.example/Web/ForgotPassword", EnvironmentEndPoints.ForgotPasswordUrl(Environment.DEV));
            Assert.Equal("https://betalaunch.vendor.example/MessageAction", EnvironmentEndPoints.MessageActionUrl(Environment.BETA));
            Assert.Equal("https://zululaunch.vendor.example/Host/GetVersionInfo", EnvironmentEndPoints.HasUpdateUrl(Environment.ZULU));
            Assert.Equal("https://zululaunch.vendor.example/Host/GetVersion", EnvironmentEndPoints.HostBinaryUrl(Environment.ZULU));
        }

        [Fact]
        public void LocalEndPointsUseTheHostPortsUntilANetworkEndPointIsSet()
        {
            Assert.Equal("http://localhost:3821", EnvironmentEndPoints.ServiceUrl(Environment.LOCAL));
            Assert.Equal("http://localhost:3820", EnvironmentEndPoints.LaunchUrl(Environment.LOCAL));

            EnvironmentEndPoints.SetNetworkServiceEndPoint("10.0.0.5");
            EnvironmentEndPoints.SetNetworkLaunchEndPoint("10.0.0.5", "9000");

            Assert.Equal("http://10.0.0.5:3821", EnvironmentEndPoints.ServiceUrl(Environment.LOCAL));
            Assert.Equal("http://10.0.0.5:9000/Account/PrintEula", EnvironmentEndPoints.PrintEula(Environment.LOCAL));
        }

        private const string BlockScriptXml =
            "<BlockScript Name='OnOpen'><Blocks>" +
            "<SetValue Output='x' TextValue='hello' BooleanValue='true' />" +
            "<If LeftInput='x' RightInput='y' Operator='DoesNotEqual'>" +
            "<Then><ShowMessage Caption='c' Details='d' /></Then>" +
            "<Else><Nop /></Else></If>" +
            "<IfEmpty Input='x'><Then><GetParameterValue Input='p' Output='o' Parameter='Id' /></Then></IfEmpty>" +
            "<IfNotEmpty Input='x'><Else><SetViewValue Input='x' Property='Title' ViewInput='v' /></Else></IfNotEmpty>" +
            "<ForIndexes StartIndex='1' EndIndexInput='n' OutputCurrentIndex='i'>" +
            "<Each><SetControlValue ControlName='ctl' Input='i' DataType='Text' Scope='View' /></Each></ForIndexes>" +
            "<GetControlValue ControlName='ctl' Output='o' DataType='Text' DataPath='a/b' Scope='Container' />" +
            "<SetControlIsVisible ControlName='ctl' IsVisible='true' />" +
            "<GetEntityValue DataSourceName='ds' AttributePath='A.B' AttributePathInput='ap' Output='o' DataType='Text' EntityInput='e' />" +
            "<CommunityContactAdd ContactKey='ck' />" +
            "<GroupMemberAdd ContactKey='ck' GroupName='g' />" +
            "<GroupCreate Name='grp' Label='Group' PartitionIdInput='pid' />" +
            "<GroupAppPermissionSet PartitionIdInput='pid' App='a' Group='g' Roles='r1,r2' />" +
            "<EntityImport Definition='def' PartitionIdInput='pid' FileData='AQID' />" +
            "<AppConfigure OutputId='id' PartitionIdInput='pid' />" +
            "<EntityCreate OutputId='id' PartitionIdInput='pid' />" +
            "<EntityGet EntityOutput='e' />" +
            "<ExecuteWorkflowAction WorkflowAction='Approve' />" +
            "<Native Name='native' />" +
            "</Blocks></BlockScript>";

        [Fact]
        public void BlockScriptLoaderRoundTripsEveryBlockKind()
        {
            var loader = new BlockScriptLoader();
            var script = loader.CreateFromXml(XElement.Parse(BlockScriptXml));

            Assert.Equal("OnOpen", script.Name);
            Assert.Equal(18, script.Blocks.Count);
            var ifBlock = Assert.IsType<If>(script.Blocks[1]);
            Assert.Equal(OperatorType.DoesNotEqual, ifBlock.Operator);
            Assert.IsType<ShowMessage>(Assert.Single(ifBlock.Then));
            Assert.IsType<Nop>(Assert.Single(ifBlock.Else));
            var loop = Assert.IsType<ForIndexes>(script.Blocks[4]);
            Assert.Equal(1, loop.StartIndex);
            Assert.Equal(ControlNameScope.View, Assert.IsType<SetControlValue>(Assert.Single(loop.Each)).Scope);
            Assert.Equal(new byte[] { 1, 2, 3 }, Assert.IsType<EntityImport>(script.Blocks[12]).FileData);

            AssertXml.Same(BlockScriptXml, loader.CreateXml(script));
        }

        [Fact]
        public void BlockListsDropUnknownBlocksOnLoadAndUnregisteredBlocksOnSave()
        {
            var blocks = BlockLoader.CreateListFromXml(XElement.Parse("<Blocks><Nop /><Teleport /><SetValue Output='x' /></Blocks>"));
            Assert.Equal(new[] { "Nop", "SetValue" }, blocks.Select(b => b.BlockName));

            blocks.Add(new Block());
            AssertXml.Same("<Steps><Nop /><SetValue Output='x' /></Steps>", BlockLoader.CreateListXml(blocks, "Steps"));
        }

        [Fact]
        public void BlockScriptInParentXmlIsOptional()
        {
            var loader = new BlockScriptLoader();
            var parent = new XElement("Hook");
            loader.CreateInParentXml(parent, "Script", null);
            Assert.False(parent.HasElements);
            Assert.Null(loader.CreateFromParentXml(parent, "Script"));

            var script = new BlockScript { Name = "s" };
            script.Blocks.Add(new SetValue { Output = "o", TextValue = "t" });
            loader.CreateInParentXml(parent, "Script", script);
            AssertXml.Same("<Hook><Script Name='s'><Blocks><SetValue Output='o' TextValue='t' /></Blocks></Script></Hook>", parent);
            Assert.Equal("t", ((SetValue)loader.CreateFromParentXml(parent, "Script").Blocks[0]).TextValue);
        }

        // ---- for-indexes runtime ----
        private class RecordingExecutor : BlockExecutor<object>
        {
            public readonly List<long> Seen = new List<long>();

            public override ExecutionState Execute(BlockExecutionContext<object> context)
            {
                Seen.Add(context.Scope.GetSlot<LongSlot>("i").Value);
                return ExecutionState.Synchronous;
            }
        }

        [Fact]
        public void ForIndexesBlockStackRunsItsChildrenOncePerIndexUpToTheEndSlot()
        {
            var first = new RecordingExecutor();
            var second = new RecordingExecutor();
            var block = new ForIndexes { StartIndex = 2, EndIndexInput = "end", OutputCurrentIndex = "i" };
            var stack = new ForIndexesBlockStack<object>(block, new List<BlockExecutor<object>> { first, second });
            var context = new BlockExecutionContext<object>();
            context.Scope.Slots["end"] = new LongSlot { Value = 4 };

            int steps = 0;
            while (stack.HasExecutor() && steps++ < 100)
            {
                stack.Next(context);
            }

            Assert.Equal(new long[] { 2, 3, 4 }, first.Seen);
            Assert.Equal(new long[] { 2, 3, 4 }, second.Seen);
        }

        [Fact]
        public void ForIndexesBlockStackRejectsAnEndInputThatIsNoLongSlot()
        {
            var stack = new ForIndexesBlockStack<object>(new ForIndexes { EndIndexInput = "missing" }, new List<BlockExecutor<object>>());
            var context = new BlockExecutionContext<object>();
            stack.Next(context);
            Assert.Throws<RuntimeException>(() => stack.Next(context));
        }

        [Fact]
        public void HookLoadersRoundTripTheirBlockScriptAndSettings()
        {
            const string hostXml = "<HostHook Name='beforeSave'><BlockScript Name='bs'><Blocks><Nop /></Blocks></BlockScript>" +
                                   "<Settings><TextSetting Name='mode' Value='fast' /></Settings></HostHook>";
            var hostLoader = new HostHookLoader();
            var host = hostLoader.CreateFromXml(XElement.Parse(hostXml));
            Assert.Equal(HostHookType.Default, host.Type);
            Assert.IsType<Nop>(Assert.Single(host.BlockScript.Blocks));
            AssertXml.Same(hostXml, hostLoader.CreateXml(host));

            const string platformXml = "<PlatformHook Name='afterSave'><BlockScript Name='ps'><Blocks><SetValue Output='o' /></Blocks></BlockScript></PlatformHook>";
            var platformLoader = new PlatformHookLoader();
            var platform = platformLoader.CreateFromXml(XElement.Parse(platformXml));
            Assert.Equal(HookMergeType.Default, platform.Merge);
            AssertXml.Same(platformXml, platformLoader.CreateXml(platform));

            var bare = hostLoader.CreateFromXml(XElement.Parse("<HostHook Name='h' />"));
            Assert.Null(bare.BlockScript);
            AssertXml.Same("<HostHook Name='h' />", hostLoader.CreateXml(bare));
        }

        [Fact]
        public void ScenarioLoaderRoundTripsLabelAndBlockScript()
        {
            const string xml = "<Scenario Name='demo' Label='Demo data'><BlockScript Name='setup'><Blocks>" +
                               "<GroupCreate Name='crew' Label='Crew' /><GroupMemberAdd ContactKey='c1' GroupName='crew' /></Blocks></BlockScript></Scenario>";
            var loader = new ScenarioLoader();
            var scenario = loader.CreateFromXml(XElement.Parse(xml));
            Assert.Equal("Demo data", scenario.Label);
            Assert.Equal("crew", ((GroupMemberAdd)scenario.BlockScript.Blocks[1]).GroupName);
            AssertXml.Same(xml, loader.CreateXml(scenario));
        }

        [Fact]
        public void GuardLoaderRoundTripsOperationConditionsAndError()
        {
            const string xml = "<Guard Name='noClose' EntityDef='Job' Operation='Save'>" +
                               "<Error Caption='Closed' Detail='A closed job cannot be saved' /></Guard>";
            var loader = new GuardLoader();
            var guard = loader.CreateFromXml(XElement.Parse(xml));
            Assert.Equal(GuardOperation.Save, guard.Operation);
            Assert.Equal("Closed", guard.Error.Caption);
            AssertXml.Same(xml, loader.CreateXml(guard));

            // Operation is optional on read and defaults to Update.
            Assert.Equal(GuardOperation.Update, loader.CreateFromXml(XElement.Parse("<Guard EntityDef='Job' />")).Operation);
        }

        [Fact]
        public void ScriptLoadersRoundTripBodyImportsAndTimeout()
        {
            const string xml = "<Script Name='calc' Debug='true' PrependContent='false' Timeout='30'>" +
                               "<Imports><Import Ref='lib' /></Imports><Body><![CDATA[if (a < b && c) { }]]></Body></Script>";
            var loader = new ScriptLoader();
            var script = loader.CreateFromXml(XElement.Parse(xml));
            Assert.Equal("if (a < b && c) { }", script.Body);
            Assert.Equal("lib", Assert.Single(script.Imports).Ref);
            Assert.Equal(30, script.Timeout);
            Assert.False(ScriptLoader.IsEmpty(script));
            Assert.True(ScriptLoader.IsEmpty(new Script()));
            AssertXml.Same(xml, loader.CreateXml(script));

            const string compiledXml = "<CompiledScript Name='calc' Debug='true' Timeout='5'><Body><![CDATA[x<y]]></Body></CompiledScript>";
            var compiledLoader = new CompiledScriptLoader();
            AssertXml.Same(compiledXml, compiledLoader.CreateXml(compiledLoader.CreateFromXml(XElement.Parse(compiledXml))));
        }

        [Fact]
        public void ScriptSettingsUseTheShortFormOnlyWithoutParametersOrRedirects()
        {
            var loader = new ScriptSettingsLoader();
            var parent = new XElement("View");
            loader.CreateInParentXml(parent, "HostScript", new ScriptSettings { Script = "onLoad" });
            AssertXml.Same("<View HostScript='onLoad' />", parent);
            Assert.Equal("onLoad", loader.CreateFromParentXml(parent, "HostScript").Script);

            var full = new ScriptSettings { Script = "onSave" };
            full.MethodRedirects.Add(new MethodRedirect { From = "a", To = "b" });
            parent = new XElement("View");
            loader.CreateInParentXml(parent, "PlatformScript", full);
            AssertXml.Same("<View><PlatformScript Script='onSave'><MethodRedirects><MethodRedirect From='a' To='b' /></MethodRedirects></PlatformScript></View>", parent);
            var back = loader.CreateFromParentXml(parent, "PlatformScript");
            Assert.Equal("onSave", back.Script);
            Assert.Equal("b", Assert.Single(back.MethodRedirects).To);

            Assert.True(string.IsNullOrEmpty(loader.CreateFromParentXml(parent, "Missing").Script));
        }

        [Fact]
        public void EntityFlowLoaderRoundTripsMappingsReferenceSettingsAndPostActions()
        {
            var flow = new EntityFlow { Name = "quoteToOrder", SourceEntityDef = "Quote", TargetEntityDef = "Order", TargetView = "OrderView", Disabled = true };
            flow.ReferenceLinkingSettings.IncludeInitiatingReference = true;
            flow.ReferenceLinkingSettings.InitiatingDocumentViewName = "QuoteView";
            var mapping = new EntityFlowMapping { Name = "header" };
            mapping.MappingItems.Add(new EntityFlowMappingItem { Name = "Total", Transform = "Sum" });
            flow.Mappings.Add(mapping);
            flow.PostActions = new EntityFlowActionDirectiveCollection("PostActions");
            flow.PostActions.Add(new SetCostStatusActionDirective().StatusName("Committed").Path("Lines"));
            flow.PostActions.Add(new SetParentAttributeActionDirective().AttributeName("Total").ParentAttributeName("OrderTotal"));
            flow.PostActions.Add(new InvokeWorkflowActionDirective().ActionName("Submit"));

            var loader = new EntityFlowLoader();
            var xml = loader.CreateXml(flow);
            var back = loader.CreateFromXml(xml);

            Assert.Equal("Order", back.TargetEntityDef);
            Assert.True(back.Disabled);
            Assert.True(back.ReferenceLinkingSettings.IncludeInitiatingReference);
            Assert.False(back.ReferenceLinkingSettings.IncludeDestinationReference);
            Assert.Equal("Sum", Assert.Single(Assert.Single(back.Mappings).MappingItems).Transform);
            var actions = back.PostActions.ToList();
            Assert.Equal("Committed", Assert.IsType<SetCostStatusActionDirective>(actions[0]).StatusName());
            Assert.Equal("Lines", ((SetCostStatusActionDirective)actions[0]).Path());
            Assert.Equal("OrderTotal", Assert.IsType<SetParentAttributeActionDirective>(actions[1]).ParentAttributeName());
            Assert.Equal("Submit", Assert.IsType<InvokeWorkflowActionDirective>(actions[2]).ActionName());
            AssertXml.Same(xml.ToString(), loader.CreateXml(back));
        }

        [Fact]
        public void EntityFlowPostActionsRejectAnUnknownDirective()
        {
            var properties = new PropertyCollection("PostActions");
            properties.Add(new PropertyCollection("Teleport"));
            Assert.Throws<PlatformException>(() => new EntityFlowActionDirectiveCollection(properties));
        }

        [Fact]
        public void EntityFlowInstanceAndStateRoundTripThroughXml()
        {
            var map = new EntityFlowEntityTransformResultCollection("EntityTransformMap");
            map.Add(new EntityFlowEntityTransformResultMapItem()
                .SourceEntity(new EntityIdentifier("SourceEntity").EntityId(7))
                .Target(new EntityIdentifier("Target").EntityId(70).TransformIdentifier("t-70")));
            map.Add(new EntityFlowEntityTransformResultMapItem()
                .SourceEntity(new EntityIdentifier("SourceEntity").EntityId(8))
                .Target(new EntityIdentifier("Target").EntityId(80).TransformIdentifier("t-80")));
            var instance = new EntityFlowInstance
            {
                Name = "quoteToOrder", TargetApplication = "Sales", EntityId = 7, TargetPartitionId = 3, ReturnNewEntity = true,
                EntityTransformMap = map, SourceEntityFlow = new EntityFlow { Name = "quoteToOrder", TargetEntityDef = "Order" }
            };
            var state = new EntityFlowState { EntityFlowInstance = instance, SourceEntityId = 7, TargetEntityId = 70, DocumentLabel = "Order 70" };
            state.ErrorMessages.Add("late");

            var loader = new EntityFlowStateLoader("EntityFlowState", "EntityFlowStates");
            var xml = loader.CreateXmlFromEntityFlowState(state);
            var back = loader.CreateEntityFlowStateFromXml(xml);

            Assert.Equal(70, back.TargetEntityId);
            Assert.Equal(new[] { "late" }, back.ErrorMessages);
            Assert.Empty(back.StatusMessages);
            Assert.Equal(3, back.EntityFlowInstance.TargetPartitionId);
            Assert.True(back.EntityFlowInstance.ReturnNewEntity);
            Assert.Equal("Order", back.EntityFlowInstance.SourceEntityFlow.TargetEntityDef);
            var backMap = back.EntityFlowInstance.EntityTransformMap;
            Assert.Equal(8, backMap.FindMatchByTargetTransformIdentifier("t-80").SourceEntity().EntityId());
            Assert.Equal("t-70", backMap.FindMatchBySourceEntityId(7).Targets().First().TransformIdentifier());
            Assert.Null(backMap.FindMatchBySourceEntityId(9));
            AssertXml.Same(xml.ToString(), loader.CreateXmlFromEntityFlowState(back));
        }

        [Fact]
        public void EntityFlowProcessOptionsKeepTheirReferences()
        {
            var references = new Entity();
            references.Key.Id = 12;
            var options = new EntityFlowProcessOptions { EntityPartitionId = 5, References = references };
            options.EntityFlows.Add(new EntityFlow { Name = "f" });

            var loader = new EntityFlowProcessOptionsLoader();
            var xml = loader.CreateXml(options);
            var back = loader.CreateFromXml(xml);

            Assert.Equal(5, back.EntityPartitionId);
            Assert.Equal("f", Assert.Single(back.EntityFlows).Name);
            Assert.Equal(12, back.References.Key.Id);
            AssertXml.Same(xml.ToString(), loader.CreateXml(back));
        }

    }

    public class ScriptControllerTests : IClassFixture<PlatformServerFixture>
    {
        private readonly PlatformServerFixture _fixture;

        public ScriptControllerTests(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        private PlatformServer Server { get { return _fixture.Server; } }

        private ControllerSettings Settings { get { return _fixture.Settings; } }

        // The parameters of the last Execute of the command, as the server read them.
        private ParameterCollection sent(string commandName)
        {
            var recorded = Server.Requests.Last(r => r.Commands.Contains(commandName));
            var form = recorded.Body.Split('&').Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1]));
            ServiceOptions options;
            return new ServiceRequestLoader().CreateFromXml(ServiceHelper.Unwrap(form["RequestXml"], out options))
                .Executes.Last(e => e.CommandName == commandName).Parameters;
        }

        private static XElement sentXml(ParameterCollection parameters, string name)
        {
            return XElement.Parse(StringHelper.XmlDecode(parameters.GetParameterValue(name)));
        }

        [Fact]
        public void OutflowControllerRunSendsTheOutflowAndReadsItsTargets()
        {
            var entity = new Entity { EntityDef = "Order" };
            entity.Key.Id = 55;
            var target = new Target { Name = "orders" };
            target.Items.Add(new TargetItem { Entity = entity });
            var answer = new OutflowResult { Name = "export" };
            answer.Targets.Add(target);
            Server.SetCommandResult("Outflow.Run", new OutflowResultLoader(null).CreateXml(answer).ToString());

            var outflow = new Outflow { Name = "export", PartitionId = 4, NamedEntitySources = new List<NamedEntitySource>() };
            outflow.NamedEntitySources.Add(new NamedEntitySource { Name = "orders", Values = new List<long> { 1, 2 } });
            DataResult<OutflowResult> result = null;
            new OutflowController(Settings, null).Run(outflow, r => result = r);

            Assert.True(result.CompletedWithoutErrors);
            var item = Assert.Single(Assert.Single(result.Result.Targets).Items);
            Assert.Equal(55, item.Id);
            Assert.Equal("Order", item.Entity.EntityDef);
            var outflowXml = sentXml(sent("Outflow.Run"), "Outflow");
            Assert.Equal("4", outflowXml.Attribute("PartitionId").Value);
            Assert.Equal("1,2", outflowXml.Element("NamedEntitySources").Element("NamedEntitySource").Attribute("Values").Value);
        }

        [Fact]
        public void OutflowControllerReadsDefinitionsAndTheirTransforms()
        {
            const string defXml = "<OutflowDef Name='orders' Description='All orders'><Operations>" +
                                  "<Transform EntityDef='Order' Target='orders' EntitySource='Default' TransformType='Default'>" +
                                  "<Attributes><Attribute Name='Total' Alias='Amount' DataType='Number' /></Attributes></Transform></Operations></OutflowDef>";
            Server.SetCommandResult("Outflow.GetDefs", "<OutflowDefs>" + defXml + "</OutflowDefs>");
            Server.SetCommandResult("Outflow.GetDef", defXml);

            DataResult<List<OutflowDef>> defs = null;
            DataResult<OutflowDef> def = null;
            var controller = new OutflowController(Settings, null);
            controller.GetDefs(r => defs = r);
            controller.GetDef("orders", r => def = r);

            var transform = Assert.IsType<alnevan.galnelio.outflow.operation.TransformOperation>(Assert.Single(Assert.Single(defs.Result).Operations));
            Assert.Equal("Amount", Assert.Single(transform.Attributes).Alias);
            Assert.Equal("All orders", def.Result.Description);
            Assert.Equal("orders", sent("Outflow.GetDef").GetParameterValue("Name"));
            AssertXml.Same(defXml, new OutflowDefLoader().CreateXml(def.Result));
        }

        [Fact]
        public void AutoNumberControllerSendsTheRuleAndReadsConfigurations()
        {
            var rule = new AutoNumber { EntityDefName = "Job", EntityDefAttributeName = "Number", Prefix = "J-", StartingNumber = 100, Width = 5 };
            rule.Tokens.Add(new AttributeToken { Label = "Year", Value = "{yyyy}" });
            rule.PrefixDependencyPaths.Add("Job.Type");
            var ruleXml = new AutoNumberLoader().CreateXml(rule).ToString();

            Server.SetCommandResult("AutoNumber.PredictCurrentValue", "<CurrentValue Value='1042' />");
            Server.SetCommandResult("AutoNumber.GetAutoNumberForAttribute", "<AutoNumberConfigurations>" + ruleXml + "</AutoNumberConfigurations>");
            Server.SetCommandResult("AutoNumber.GetAppAutoNumberConfiguration",
                "<EntityAutoNumberConfigurations><EntityAutoNumberConfiguration EntityDefName='Job'><AutoNumberConfigurations>" + ruleXml +
                "</AutoNumberConfigurations></EntityAutoNumberConfiguration></EntityAutoNumberConfigurations>");
            var controller = new AutoNumberController(Settings, null);

            Result saved = null;
            DataResult<long> predicted = null;
            DataResult<AutoNumber> forAttribute = null;
            DataResult<List<EntityAutoNumberConfiguration>> forApp = null;
            controller.SaveAutoNumber(rule, r => saved = r);
            controller.PredictCurrentValue(rule, r => predicted = r);
            controller.GetAutoNumberForAttribute(3, "Job", "Number", r => forAttribute = r);
            controller.GetAppAutoNumberConfiguration(3, "Jobs", r => forApp = r);

            Assert.True(saved.CompletedWithoutErrors);
            AssertXml.Same(ruleXml, sentXml(sent("AutoNumber.SaveAutoNumber"), "AutoNumber"));
            Assert.Equal(1042, predicted.Result);
            Assert.Equal("J-", forAttribute.Result.Prefix);
            Assert.Equal(5, forAttribute.Result.Width);
            Assert.Equal("{yyyy}", Assert.Single(forAttribute.Result.Tokens).Value);
            Assert.Equal("Number", sent("AutoNumber.GetAutoNumberForAttribute").GetParameterValue("EntityAttributeName"));
            Assert.Equal("Job", Assert.Single(forApp.Result).EntityDefName);
            Assert.Equal("Jobs", sent("AutoNumber.GetAppAutoNumberConfiguration").GetParameterValue("AppName"));
        }

        [Fact]
        public void DataStoreControllerReadsAndSavesTheConfiguration()
        {
            const string configXml = "<DataStoreConfiguration IsEnabled='true' DatabaseServerNamePublic='db.example' DatabaseName='warehouse' DatabaseUserName='etl'>" +
                                     "<DataStoreAppConfigurations><DataStoreAppConfiguration AppName='Jobs' AppLabel='Jobs' IsEnabled='true' /></DataStoreAppConfigurations></DataStoreConfiguration>";
            Server.SetCommandResult("DataStore.GetConfiguration", configXml);
            var controller = new DataStoreController(Settings, null);

            DataResult<DataStoreConfiguration> read = null;
            controller.GetDataStoreConfiguration(r => read = r);
            Assert.Equal("warehouse", read.Result.DatabaseName);
            Assert.Equal("Jobs", Assert.Single(read.Result.DataStoreAppConfigs).AppName);

            Result saved = null;
            controller.SaveConfiguration(read.Result, r => saved = r);
            Assert.True(saved.CompletedWithoutErrors);
            var sentConfig = sentXml(sent("DataStore.SaveConfiguration"), "Configuration");
            Assert.Equal("db.example", sentConfig.Attribute("DatabaseServerNamePublic").Value);
            Assert.Equal("Jobs", sentConfig.Descendants("DataStoreAppConfiguration").Single().Attribute("AppName").Value);
        }

        [Fact]
        public void ImportControllerStartsAndChecksAnImport()
        {
            var state = new ImportState { ImportStatus = ImportStatus.Done, Total = 3, NewSuccessful = 2, Failed = 1, FileName = "jobs.csv" };
            state.ErrorMessages.Add("Row 3: missing name");
            Server.SetCommandResult("Import.CheckImportStatus", new ImportStateLoader().CreateXmlFromImportState(state).ToString());
            var controller = new ImportController(Settings, null);

            ExecuteResult started = null;
            ExecuteResult status = null;
            controller.Import("batch-1", 6, "Jobs.List", r => started = r);
            controller.GetStatus("batch-1", r => status = r);

            Assert.True(started.CompletedWithoutErrors);
            var startParameters = sent("Import.StartImport");
            Assert.Equal("Jobs.List", startParameters.GetParameterValue("DataSource"));
            Assert.Equal("batch-1", startParameters.GetParameterValue("BatchId"));
            var back = new ImportStateLoader().CreateImportStateFromXml(status.ResultXml.Element("ImportState"));
            Assert.Equal(ImportStatus.Done, back.ImportStatus);
            Assert.Equal(2, back.NewSuccessful);
            Assert.Equal("jobs.csv", back.FileName);
            Assert.Equal("Row 3: missing name", Assert.Single(back.ErrorMessages));
        }

        [Fact]
        public void ExportAndExchangeListControllersSendTheirCommands()
        {
            Server.SetCommandResult("ExchangeList.GetExchangeEntityViews",
                "<Files><File Id='9' Name='jobs.xlsx' /><File Id='10' Name='jobs.csv' /></Files>");

            ExecuteResult exported = null;
            new ExportController(Settings, null).Export("Jobs & Tasks", 6, true, r => exported = r);
            DataResult<List<FileItem>> views = null;
            new ExchangeListController(Settings, null).GetExchangeViews(21, r => views = r);

            Assert.True(exported.CompletedWithoutErrors);
            Assert.Equal("Jobs & Tasks", StringHelper.XmlDecode(sent("Export.Export").GetParameterValue("DataSource")));
            Assert.Equal(2, views.Result.Count);
            Assert.Equal("21", sent("ExchangeList.GetExchangeEntityViews").GetParameterValue("EntityId"));
        }

    }

    internal static class AssertXml
    {
        // Attribute order and CDATA wrapping carry no meaning, so both sides are compared without them.
        private static string canon(XElement element)
        {
            var copy = new XElement(element.Name,
                element.Attributes().OrderBy(a => a.Name.ToString()).Select(a => new XAttribute(a)),
                element.Nodes().Select(n => n is XElement e ? (XNode)XElement.Parse(canon(e)) : n is XCData c ? new XText(c.Value) : n));
            return copy.ToString(SaveOptions.DisableFormatting);
        }

        public static void Same(string expected, XElement actual)
        {
            Assert.Equal(canon(XElement.Parse(expected)), canon(actual));
        }
    }
}
