/*
 * Checks the galnelio loaders, the ForIndexes block runtime, the environment end point lookup and
 * several service controllers. Most tests build an object or parse XML, read it through a loader,
 * assert selected fields, then write it again and compare the XML through AssertXml.Same, which
 * ignores attribute order and CDATA wrapping. ControllerScriptTests share one
 * PlatformServerFixture per class. Each of its tests registers canned command results on the
 * server before calling a controller, then reads the request the server recorded back through sent
 * and sentXml. Process-wide state that a test changes, such as the network end points or the
 * current culture, is put back in a finally block.
 */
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
using alnevan.galnelio.data;
using alnevan.galnelio.report;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.report.loader;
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
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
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
using alnevan.galnelio.inflow;
using alnevan.galnelio.inflow.loader;
using alnevan.galnelio.inflow.operation;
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
    /// <summary>
    /// Tests here need no server and run loaders or runtime types directly. Static state they
    /// change is restored before they return.
    /// </summary>
    public class ScriptTests
    {
        /// <summary>
        /// Covers every member of the Environment enum. A newly added stage is checked without
        /// touching this test.
        /// </summary>
        [Fact]
        public void EnvironmentEndPointsGiveEachStageItsOwnServiceAndLaunchHost()
        {
            // Enum.GetValues lists each declared member once, so stages.Count is the number of
            // stages that should each map to their own hosts.
            var stages = Enum.GetValues(typeof(Environment)).Cast<Environment>().ToList();
            // Method group conversion: ServiceUrl and LaunchUrl each take an Environment and
            // return the URL string for it.
            var serviceUrls = stages.Select(EnvironmentEndPoints.ServiceUrl).ToList();
            var launchUrls = stages.Select(EnvironmentEndPoints.LaunchUrl).ToList();

            // A stage missing from either switch falls through to the shared default host.
            Assert.DoesNotContain("https://service.vendor.example", serviceUrls);
            Assert.DoesNotContain("https://launch.vendor.example", launchUrls);
            // If two stages shared a host, Distinct would drop one of them and the count would
            // fall below stages.Count. For example, with six stages and QA and BETA mapped alike,
            // the count would be five and the assertion would fail.
            Assert.Equal(stages.Count, serviceUrls.Distinct().Count());
            Assert.Equal(stages.Count, launchUrls.Distinct().Count());
            // Casting 999 gives a value that names no declared member, so it can only reach the
            // default branch. The expected result pins that branch to the shared default service
            // host.
            Assert.Equal("https://service.vendor.example", EnvironmentEndPoints.ServiceUrl((Environment)999));

            // LinkURL appends "/link/" and the given id to the stage's launch host. Here QA plus
            // "abc" gives the QA launch host followed by /link/abc.
            Assert.Equal("https://qalaunch.vendor.example/link/abc", EnvironmentEndPoints.LinkURL(Environment.QA, "abc"));
            // Each helper below adds a fixed path to the launch host of the stage it is given. The
            // expected strings show which path belongs to which helper.
            Assert.Equal("https://sptlaunch.vendor.example/Account/PrintEula", EnvironmentEndPoints.PrintEula(Environment.SUPPORT));
            Assert.Equal("https://devlaunch.vendor.example/Web/ForgotPassword", EnvironmentEndPoints.ForgotPasswordUrl(Environment.DEV));
            Assert.Equal("https://betalaunch.vendor.example/MessageAction", EnvironmentEndPoints.MessageActionUrl(Environment.BETA));
            // HasUpdateUrl and HostBinaryUrl use the same host and differ only in the final path
            // segment, GetVersionInfo against GetVersion.
            Assert.Equal("https://zululaunch.vendor.example/Host/GetVersionInfo", EnvironmentEndPoints.HasUpdateUrl(Environment.ZULU));
            Assert.Equal("https://zululaunch.vendor.example/Host/GetVersion", EnvironmentEndPoints.HostBinaryUrl(Environment.ZULU));
        }

        /// <summary>
        /// LOCAL is special: it resolves to localhost with fixed ports until a network end point is
        /// set. After that, the set address replaces localhost.
        /// </summary>
        [Fact]
        public void LocalEndPointsUseTheHostPortsUntilANetworkEndPointIsSet()
        {
            // With nothing set, the service uses port 3821 and launch uses port 3820.
            Assert.Equal("http://localhost:3821", EnvironmentEndPoints.ServiceUrl(Environment.LOCAL));
            Assert.Equal("http://localhost:3820", EnvironmentEndPoints.LaunchUrl(Environment.LOCAL));

            // try/finally makes the reset run even when an assertion fails, so a failure here
            // cannot leave other tests pointed at 127.0.0.2.
            try
            {
                // The service setter takes only an address, so the service keeps port 3821, as the
                // first assertion in this block expects. The launch setter also takes a port, here
                // 9000.
                EnvironmentEndPoints.SetNetworkServiceEndPoint("127.0.0.2");
                EnvironmentEndPoints.SetNetworkLaunchEndPoint("127.0.0.2", "9000");

                Assert.Equal("http://127.0.0.2:3821", EnvironmentEndPoints.ServiceUrl(Environment.LOCAL));
                Assert.Equal("http://127.0.0.2:9000/Account/PrintEula", EnvironmentEndPoints.PrintEula(Environment.LOCAL));
            }
            finally
            {
                // The end points are process-wide; put back the unset state for the other tests.
                foreach (var name in new[] { "_networkServiceEndPoint", "_networkLaunchEndPoint" })
                    typeof(EnvironmentEndPoints).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            }
        }

        /// <summary>
        /// One script holding each block kind the loader is tested on, written in the loader's own
        /// attribute form so that writing it back yields equal XML. Blocks nested in Then, Else and
        /// Each belong to their parent and are not top-level entries.
        /// </summary>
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

        /// <summary>
        /// Parses the script, checks a sample of the blocks, then requires the written XML to equal
        /// the input. A block kind that lost an attribute on either read or write would make the
        /// final comparison fail.
        /// </summary>
        [Fact]
        public void BlockScriptLoaderRoundTripsEveryBlockKind()
        {
            // One loader instance is used for both directions, so the read and the write share its
            // block registrations.
            var loader = new BlockScriptLoader();
            var script = loader.CreateFromXml(XElement.Parse(BlockScriptXml));

            Assert.Equal("OnOpen", script.Name);
            // Eighteen top-level blocks are counted from SetValue to Native. The nested
            // ShowMessage, Nop, GetParameterValue, SetViewValue and SetControlValue are held
            // inside their parents and not counted.
            Assert.Equal(18, script.Blocks.Count);
            // Index 1 is the If, the second top-level element. Index 4 is ForIndexes, because
            // SetValue, If, IfEmpty and IfNotEmpty come before it.
            var ifBlock = Assert.IsType<If>(script.Blocks[1]);
            // The Operator attribute text DoesNotEqual must map to the enum member of the same
            // name.
            Assert.Equal(OperatorType.DoesNotEqual, ifBlock.Operator);
            Assert.IsType<ShowMessage>(Assert.Single(ifBlock.Then));
            Assert.IsType<Nop>(Assert.Single(ifBlock.Else));
            var loop = Assert.IsType<ForIndexes>(script.Blocks[4]);
            Assert.Equal(1, loop.StartIndex);
            // The Scope attribute of the nested SetControlValue must load as
            // ControlNameScope.View, which shows that child blocks of Each are parsed with full
            // attributes.
            Assert.Equal(ControlNameScope.View, Assert.IsType<SetControlValue>(Assert.Single(loop.Each)).Scope);
            // Index 12 is EntityImport. Its FileData attribute text must load as a byte array
            // equal to the three bytes given here.
            Assert.Equal(new byte[] { 1, 2, 3 }, Assert.IsType<EntityImport>(script.Blocks[12]).FileData);

            // The write-back must reproduce the input apart from attribute order and CDATA
            // wrapping.
            AssertXml.Same(BlockScriptXml, loader.CreateXml(script));

            // The update blocks that carry an Entity are not in the XML constant, so they are
            // built in code and round-tripped here. The check is that each keeps its Entity's
            // EntityDef.
            var entityBlocks = new BlockScript { Name = "profiles" };
            entityBlocks.Blocks.Add(new AccountProfileUpdate { Entity = new Entity { EntityDef = "Account" } });
            entityBlocks.Blocks.Add(new CompanyProfileUpdate { Entity = new Entity { EntityDef = "Company" } });
            entityBlocks.Blocks.Add(new EntityUpdate { Entity = new Entity { EntityDef = "Job" } });
            // Writing to a string and parsing it again makes the read work on new XML rather than
            // on the element tree the writer returned.
            var entityBack = loader.CreateFromXml(XElement.Parse(loader.CreateXml(entityBlocks).ToString()));
            Assert.Equal("Account", Assert.IsType<AccountProfileUpdate>(entityBack.Blocks[0]).Entity.EntityDef);
            Assert.Equal("Company", Assert.IsType<CompanyProfileUpdate>(entityBack.Blocks[1]).Entity.EntityDef);
            Assert.Equal("Job", Assert.IsType<EntityUpdate>(entityBack.Blocks[2]).Entity.EntityDef);
        }

        /// <summary>
        /// The list loader keeps only the blocks it knows, in their original order, and the list
        /// writer leaves out blocks it cannot write.
        /// </summary>
        [Fact]
        public void BlockListsDropUnknownBlocksOnLoadAndUnregisteredBlocksOnSave()
        {
            // Teleport names no known block, so it is skipped, and SetValue keeps its place after
            // Nop.
            var blocks = BlockLoader.CreateListFromXml(XElement.Parse("<Blocks><Nop /><Teleport /><SetValue Output='x' /></Blocks>"));
            Assert.Equal(new[] { "Nop", "SetValue" }, blocks.Select(b => b.BlockName));

            // A bare base Block is added. The expected XML shows the writer omits it, leaving only
            // the two known blocks.
            blocks.Add(new Block());
            // The second argument of CreateListXml names the wrapper element, so the list is
            // written under Steps instead of Blocks.
            AssertXml.Same("<Steps><Nop /><SetValue Output='x' /></Steps>", BlockLoader.CreateListXml(blocks, "Steps"));
        }

        // ---- for-indexes runtime ----
        private class RecordingExecutor : BlockExecutor<object>
        {
            /// <summary>
            /// Every index value the executor sees, in call order, so the test can check both the
            /// count and the sequence.
            /// </summary>
            public readonly List<long> Seen = new List<long>();

            /// <summary>
            /// Reads the current index from slot "i", which must match the block's
            /// OutputCurrentIndex. It reports synchronous completion, so no executor in the test
            /// waits on an asynchronous result.
            /// </summary>
            public override ExecutionState Execute(BlockExecutionContext<object> context)
            {
                // GetSlot is typed, so the index slot has to be a LongSlot when each child runs.
                Seen.Add(context.Scope.GetSlot<LongSlot>("i").Value);
                return ExecutionState.Synchronous;
            }
        }

        /// <summary>
        /// The indexes run inclusively from StartIndex up to the value in the end slot, and every
        /// child executor runs once per index, in order.
        /// </summary>
        [Fact]
        public void ForIndexesBlockStackRunsItsChildrenOncePerIndexUpToTheEndSlot()
        {
            var first = new RecordingExecutor();
            var second = new RecordingExecutor();
            // StartIndex 2 with the end slot holding 4 gives the indexes 2, 3 and 4, three passes
            // in all.
            var block = new ForIndexes { StartIndex = 2, EndIndexInput = "end", OutputCurrentIndex = "i" };
            // Two children show that the whole list runs for each index: each executor should see
            // all three values, not share them.
            var stack = new ForIndexesBlockStack<object>(block, new List<BlockExecutor<object>> { first, second });
            var context = new BlockExecutionContext<object>();
            // The end index is read from a scope slot at run time rather than from the block. The
            // slot is put in place before the first Next.
            context.Scope.Slots["end"] = new LongSlot { Value = 4 };

            // The step cap stops a stack that never runs out of executors from hanging the test.
            // The loop then ends after 100 steps and the assertions report the wrong sequence.
            int steps = 0;
            // Each Next advances the stack by one step. HasExecutor turning false is what ends a
            // correct run.
            while (stack.HasExecutor() && steps++ < 100)
            {
                stack.Next(context);
            }

            // An inclusive end gives 2, 3, 4. If the end were exclusive, 4 would be missing and
            // the assertion would fail.
            Assert.Equal(new long[] { 2, 3, 4 }, first.Seen);
            Assert.Equal(new long[] { 2, 3, 4 }, second.Seen);
        }

        /// <summary>
        /// An end input that names no LongSlot must stop the loop with a RuntimeException instead
        /// of running with a guessed bound.
        /// </summary>
        [Fact]
        public void ForIndexesBlockStackRejectsAnEndInputThatIsNoLongSlot()
        {
            // No slot named "missing" is ever added to the scope, and the child list is empty.
            var stack = new ForIndexesBlockStack<object>(new ForIndexes { EndIndexInput = "missing" }, new List<BlockExecutor<object>>());
            var context = new BlockExecutionContext<object>();
            // The first Next is expected not to throw. The failure is expected on the second step,
            // when the end slot is read.
            stack.Next(context);
            Assert.Throws<RuntimeException>(() => stack.Next(context));
        }

        /// <summary>
        /// Both hook loaders must carry a nested BlockScript through a round trip. The host hook
        /// also carries its Settings.
        /// </summary>
        [Fact]
        public void HookLoadersRoundTripTheirBlockScriptAndSettings()
        {
            const string hostXml = "<HostHook Name='beforeSave'><BlockScript Name='bs'><Blocks><Nop /></Blocks></BlockScript>" +
                                   "<Settings><TextSetting Name='mode' Value='fast' /></Settings></HostHook>";
            var hostLoader = new HostHookLoader();
            var host = hostLoader.CreateFromXml(XElement.Parse(hostXml));
            // The XML has no Type attribute, so it reads as HostHookType.Default. The matching
            // write-back shows that the default is not written out either.
            Assert.Equal(HostHookType.Default, host.Type);
            Assert.IsType<Nop>(Assert.Single(host.BlockScript.Blocks));
            AssertXml.Same(hostXml, hostLoader.CreateXml(host));

            const string platformXml = "<PlatformHook Name='afterSave'><BlockScript Name='ps'><Blocks><SetValue Output='o' /></Blocks></BlockScript></PlatformHook>";
            var platformLoader = new PlatformHookLoader();
            var platform = platformLoader.CreateFromXml(XElement.Parse(platformXml));
            // Merge is absent, so it reads as HookMergeType.Default and is not written back.
            Assert.Equal(HookMergeType.Default, platform.Merge);
            AssertXml.Same(platformXml, platformLoader.CreateXml(platform));

            // A hook with no BlockScript child loads with a null BlockScript, and writing it adds
            // no empty child element.
            var bare = hostLoader.CreateFromXml(XElement.Parse("<HostHook Name='h' />"));
            Assert.Null(bare.BlockScript);
            AssertXml.Same("<HostHook Name='h' />", hostLoader.CreateXml(bare));
        }

        /// <summary>
        /// The Label attribute and the nested script, including block attributes such as GroupName,
        /// must survive a read and write.
        /// </summary>
        [Fact]
        public void ScenarioLoaderRoundTripsLabelAndBlockScript()
        {
            const string xml = "<Scenario Name='demo' Label='Demo data'><BlockScript Name='setup'><Blocks>" +
                               "<GroupCreate Name='crew' Label='Crew' /><GroupMemberAdd ContactKey='c1' GroupName='crew' /></Blocks></BlockScript></Scenario>";
            var loader = new ScenarioLoader();
            var scenario = loader.CreateFromXml(XElement.Parse(xml));
            Assert.Equal("Demo data", scenario.Label);
            // Blocks[1] is GroupMemberAdd, the second block in the script. GroupName comes from
            // its attribute.
            Assert.Equal("crew", ((GroupMemberAdd)scenario.BlockScript.Blocks[1]).GroupName);
            AssertXml.Same(xml, loader.CreateXml(scenario));
        }

        /// <summary>
        /// Covers the Operation enum, the Error child, and a Where list added after loading.
        /// </summary>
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

            // Where is set only after the first comparison, so the plain guard XML above is
            // checked without it and the condition list is checked on its own.
            guard.Where = new List<Conditional> { new Conditional { Type = ConditionalType.Attribute, Target = "Job.Status", Operator = OperatorType.Equals, Value = "Closed" } };
            var withWhere = loader.CreateXml(guard);
            // The written Where list must read back as exactly one Conditional, keeping Target and
            // Value.
            var condition = Assert.Single(loader.CreateFromXml(withWhere).Where);
            Assert.Equal("Job.Status", condition.Target);
            Assert.Equal("Closed", condition.Value);

            // Operation is optional on read and defaults to Update.
            Assert.Equal(GuardOperation.Update, loader.CreateFromXml(XElement.Parse("<Guard EntityDef='Job' />")).Operation);
        }

        /// <summary>
        /// The body sits in CDATA because it contains characters that are special in XML, here a
        /// less-than sign and ampersands. The loader must return the raw text.
        /// </summary>
        [Fact]
        public void ScriptLoadersRoundTripBodyImportsAndTimeout()
        {
            const string xml = "<Script Name='calc' Debug='true' PrependContent='false' Timeout='30'>" +
                               "<Imports><Import Ref='lib' /></Imports><Body><![CDATA[if (a < b && c) { }]]></Body></Script>";
            var loader = new ScriptLoader();
            var script = loader.CreateFromXml(XElement.Parse(xml));
            // The Body property holds the text without CDATA markers or escaping.
            Assert.Equal("if (a < b && c) { }", script.Body);
            Assert.Equal("lib", Assert.Single(script.Imports).Ref);
            Assert.Equal(30, script.Timeout);
            // IsEmpty is false for a script with a body and true for a new Script with nothing
            // set.
            Assert.False(ScriptLoader.IsEmpty(script));
            Assert.True(ScriptLoader.IsEmpty(new Script()));
            // AssertXml treats CDATA and plain text as equal, so the write may use either form and
            // still match.
            AssertXml.Same(xml, loader.CreateXml(script));

            // The compiled loader reads the same shape without Imports or PrependContent, and its
            // CDATA body must also round-trip.
            const string compiledXml = "<CompiledScript Name='calc' Debug='true' Timeout='5'><Body><![CDATA[x<y]]></Body></CompiledScript>";
            var compiledLoader = new CompiledScriptLoader();
            AssertXml.Same(compiledXml, compiledLoader.CreateXml(compiledLoader.CreateFromXml(XElement.Parse(compiledXml))));
        }

        /// <summary>
        /// A script setting with only a name is written as an attribute on the parent. Once
        /// redirects exist, it becomes a child element with the name moved into a Script attribute.
        /// </summary>
        [Fact]
        public void ScriptSettingsUseTheShortFormOnlyWithoutParametersOrRedirects()
        {
            var loader = new ScriptSettingsLoader();
            var parent = new XElement("View");
            // The second argument names the attribute, or the child element in the long form, on
            // the parent.
            loader.CreateInParentXml(parent, "HostScript", new ScriptSettings { Script = "onLoad" });
            AssertXml.Same("<View HostScript='onLoad' />", parent);
            // Reading from the parent finds the short attribute form under the same name.
            Assert.Equal("onLoad", loader.CreateFromParentXml(parent, "HostScript").Script);

            var full = new ScriptSettings { Script = "onSave" };
            // A single redirect is enough to force the long form.
            full.MethodRedirects.Add(new MethodRedirect { From = "a", To = "b" });
            parent = new XElement("View");
            loader.CreateInParentXml(parent, "PlatformScript", full);
            // In the long form, the setting becomes a child element named by the second argument,
            // with the redirects nested under MethodRedirects.
            AssertXml.Same("<View><PlatformScript Script='onSave'><MethodRedirects><MethodRedirect From='a' To='b' /></MethodRedirects></PlatformScript></View>", parent);
            var back = loader.CreateFromParentXml(parent, "PlatformScript");
            Assert.Equal("onSave", back.Script);
            Assert.Equal("b", Assert.Single(back.MethodRedirects).To);

            // A name absent from the parent still returns a settings object, since its Script is
            // read directly. That Script is null or empty.
            Assert.True(string.IsNullOrEmpty(loader.CreateFromParentXml(parent, "Missing").Script));
        }

        /// <summary>
        /// Builds a flow with mappings, reference settings and three kinds of post action, then
        /// checks that each part survives a round trip.
        /// </summary>
        [Fact]
        public void EntityFlowLoaderRoundTripsMappingsReferenceSettingsAndPostActions()
        {
            var flow = new EntityFlow { Name = "quoteToOrder", SourceEntityDef = "Quote", TargetEntityDef = "Order", TargetView = "OrderView", Disabled = true };
            // ReferenceLinkingSettings is used without being assigned, so the flow supplies it
            // already built. Only two of its members are set here.
            flow.ReferenceLinkingSettings.IncludeInitiatingReference = true;
            flow.ReferenceLinkingSettings.InitiatingDocumentViewName = "QuoteView";
            var mapping = new EntityFlowMapping { Name = "header" };
            mapping.MappingItems.Add(new EntityFlowMappingItem { Name = "Total", Transform = "Sum" });
            flow.Mappings.Add(mapping);
            // The constructor argument names the collection's element.
            flow.PostActions = new EntityFlowActionDirectiveCollection("PostActions");
            // The directives use fluent setters that return the directive. Calling the same method
            // with no argument reads the value back.
            flow.PostActions.Add(new SetCostStatusActionDirective().StatusName("Committed").Path("Lines"));
            flow.PostActions.Add(new SetParentAttributeActionDirective().AttributeName("Total").ParentAttributeName("OrderTotal"));
            flow.PostActions.Add(new InvokeWorkflowActionDirective().ActionName("Submit"));

            var loader = new EntityFlowLoader();
            var xml = loader.CreateXml(flow);
            var back = loader.CreateFromXml(xml);

            Assert.Equal("Order", back.TargetEntityDef);
            Assert.True(back.Disabled);
            Assert.True(back.ReferenceLinkingSettings.IncludeInitiatingReference);
            // IncludeDestinationReference was never set, and it must still read back as false next
            // to the flag that was set.
            Assert.False(back.ReferenceLinkingSettings.IncludeDestinationReference);
            Assert.Equal("Sum", Assert.Single(Assert.Single(back.Mappings).MappingItems).Transform);
            // The post actions must keep their written order and come back as the same directive
            // subtypes.
            var actions = back.PostActions.ToList();
            Assert.Equal("Committed", Assert.IsType<SetCostStatusActionDirective>(actions[0]).StatusName());
            Assert.Equal("Lines", ((SetCostStatusActionDirective)actions[0]).Path());
            Assert.Equal("OrderTotal", Assert.IsType<SetParentAttributeActionDirective>(actions[1]).ParentAttributeName());
            Assert.Equal("Submit", Assert.IsType<InvokeWorkflowActionDirective>(actions[2]).ActionName());
            AssertXml.Same(xml.ToString(), loader.CreateXml(back));
        }

        /// <summary>
        /// Building the directive collection from properties refuses a child whose name matches no
        /// known directive, instead of skipping it.
        /// </summary>
        [Fact]
        public void EntityFlowPostActionsRejectAnUnknownDirective()
        {
            // The outer collection uses the PostActions element name, and the single child is
            // named Teleport, which is not a known directive.
            var properties = new PropertyCollection("PostActions");
            properties.Add(new PropertyCollection("Teleport"));
            Assert.Throws<PlatformException>(() => new EntityFlowActionDirectiveCollection(properties));
        }

        /// <summary>
        /// A state holds an instance, which holds both a transform map and its source flow. All
        /// three levels must survive the XML round trip.
        /// </summary>
        [Fact]
        public void EntityFlowInstanceAndStateRoundTripThroughXml()
        {
            // Two map items link sources 7 and 8 to targets 70 and 80, each target tagged with its
            // own transform identifier.
            var map = new EntityFlowEntityTransformResultCollection("EntityTransformMap");
            map.Add(new EntityFlowEntityTransformResultMapItem()
                .SourceEntity(new EntityIdentifier("SourceEntity").EntityId(7))
                .Target(new EntityIdentifier("Target").EntityId(70).TransformIdentifier("t-70")));
            map.Add(new EntityFlowEntityTransformResultMapItem()
                .SourceEntity(new EntityIdentifier("SourceEntity").EntityId(8))
                .Target(new EntityIdentifier("Target").EntityId(80).TransformIdentifier("t-80")));
            // EntityId 7 matches the first map item's source, and SourceEntityFlow carries a flow
            // so that the nested flow is written too.
            var instance = new EntityFlowInstance
            {
                Name = "quoteToOrder", TargetApplication = "Sales", EntityId = 7, TargetPartitionId = 3, ReturnNewEntity = true,
                EntityTransformMap = map, SourceEntityFlow = new EntityFlow { Name = "quoteToOrder", TargetEntityDef = "Order" }
            };
            var state = new EntityFlowState { EntityFlowInstance = instance, SourceEntityId = 7, TargetEntityId = 70, DocumentLabel = "Order 70" };
            state.ErrorMessages.Add("late");
            state.TargetEntity = new Entity { EntityDef = "Order" };
            // Two target entities check that the list keeps its count, not just a single entity.
            state.TargetEntities = new List<Entity> { new Entity { EntityDef = "OrderLine" }, new Entity { EntityDef = "OrderLine" } };

            // The two arguments name the element for one state and for a list of states.
            var loader = new EntityFlowStateLoader("EntityFlowState", "EntityFlowStates");
            var xml = loader.CreateXmlFromEntityFlowState(state);
            var back = loader.CreateEntityFlowStateFromXml(xml);

            Assert.Equal(70, back.TargetEntityId);
            Assert.Equal(new[] { "late" }, back.ErrorMessages);
            // No status message was added, so the list must read back empty rather than null or
            // holding a blank entry.
            Assert.Empty(back.StatusMessages);
            Assert.Equal("Order", back.TargetEntity.EntityDef);
            Assert.Equal(2, back.TargetEntities.Count);
            Assert.Equal(3, back.EntityFlowInstance.TargetPartitionId);
            Assert.True(back.EntityFlowInstance.ReturnNewEntity);
            Assert.Equal("Order", back.EntityFlowInstance.SourceEntityFlow.TargetEntityDef);
            var backMap = back.EntityFlowInstance.EntityTransformMap;
            // Looking up the target identifier t-80 finds the item whose source id is 8.
            Assert.Equal(8, backMap.FindMatchByTargetTransformIdentifier("t-80").SourceEntity().EntityId());
            // Looking up source 7 returns its item, and that item's first target carries t-70.
            Assert.Equal("t-70", backMap.FindMatchBySourceEntityId(7).Targets().First().TransformIdentifier());
            // Source id 9 is in no map item, so the lookup returns null.
            Assert.Null(backMap.FindMatchBySourceEntityId(9));
            AssertXml.Same(xml.ToString(), loader.CreateXmlFromEntityFlowState(back));

            // The copy constructor keeps SourceEntityFlow when the source instance has one.
            Assert.Equal("Order", new EntityFlowInstance(instance).SourceEntityFlow.TargetEntityDef);
            // The copy leaves SourceEntityFlow null when the source instance has none.
            Assert.Null(new EntityFlowInstance(new EntityFlowInstance { Name = "unsent" }).SourceEntityFlow);
        }

        /// <summary>
        /// Options carry a whole Entity as References, and only its key id is set here.
        /// </summary>
        [Fact]
        public void EntityFlowProcessOptionsKeepTheirReferences()
        {
            // Key is used without being assigned, so a new Entity supplies it already built.
            var references = new Entity();
            references.Key.Id = 12;
            var options = new EntityFlowProcessOptions { EntityPartitionId = 5, References = references };
            options.EntityFlows.Add(new EntityFlow { Name = "f" });

            var loader = new EntityFlowProcessOptionsLoader();
            // The XML is written once and reused, so the final comparison checks that the read and
            // write are inverses of each other.
            var xml = loader.CreateXml(options);
            var back = loader.CreateFromXml(xml);

            Assert.Equal(5, back.EntityPartitionId);
            Assert.Equal("f", Assert.Single(back.EntityFlows).Name);
            Assert.Equal(12, back.References.Key.Id);
            AssertXml.Same(xml.ToString(), loader.CreateXml(back));
        }

        /// <summary>
        /// Five operation kinds are written in a set order and must read back as the same subtypes
        /// in that order.
        /// </summary>
        [Fact]
        public void InflowDefinitionLoadersRoundTripEveryOperationKind()
        {
            var def = new InflowDef { Name = "jobs", Description = "Job import" };
            var sourceDef = new SourceDef { Name = "rows" };
            sourceDef.Attributes.Add(new SourceDefAttribute { Name = "Title", DataType = EntityAttributeDataType.Text, IsRequired = true });
            def.SourceDefs.Add(sourceDef);
            // Matching existing records by attribute uses ExistingTargetAttribute, and
            // UpdateIfExisting makes matched records update.
            var transform = new TransformOperation { Source = "rows", EntityDef = "Job", WorkingSet = "jobs", MatchExistingBy = MatchExistingBy.Attribute, ExistingTargetAttribute = "Job.Title", UpdateIfExisting = true };
            transform.TargetAttributes.Add(new TransformTargetAttribute { Name = "Job.Title", SourceAttribute = "Title", DataType = EntityAttributeDataType.Text });
            def.Operations.Add(transform);
            def.Operations.Add(new SaveOperation { WorkingSet = "jobs" });
            def.Operations.Add(new DeleteOperation { WorkingSet = "old" });
            def.Operations.Add(new ScriptOperation { ScriptName = "afterImport" });
            def.Operations.Add(new CustomOperation { Name = "notify", Description = "tell the team" });

            var loader = new InflowDefLoader();
            var xml = loader.CreateXml(def);
            var back = loader.CreateFromXml(xml);

            Assert.True(Assert.Single(Assert.Single(back.SourceDefs).Attributes).IsRequired);
            // Comparing the runtime types in order checks both the subtype chosen for each element
            // and the order of the list.
            Assert.Equal(new[] { typeof(TransformOperation), typeof(SaveOperation), typeof(DeleteOperation), typeof(ScriptOperation), typeof(CustomOperation) },
                back.Operations.Select(o => o.GetType()));
            // Index 0 is the TransformOperation, the first operation added.
            var backTransform = (TransformOperation)back.Operations[0];
            Assert.Equal(MatchExistingBy.Attribute, backTransform.MatchExistingBy);
            Assert.Equal("Title", Assert.Single(backTransform.TargetAttributes).SourceAttribute);
            // Index 3 is the ScriptOperation, added after the transform, save and delete
            // operations.
            Assert.Equal("afterImport", ((ScriptOperation)back.Operations[3]).ScriptName);
            AssertXml.Same(xml.ToString(), loader.CreateXml(back));

            // Lists skip elements that name no operation; a single unknown operation is refused.
            var operationLoader = new alnevan.galnelio.inflow.operation.loader.OperationLoader();
            // The list reader skips the unknown Teleport element and returns an empty list, not an
            // error.
            Assert.Empty(operationLoader.CreateListFromXml(XElement.Parse("<Operations><Teleport /></Operations>")));
            // Reading a lone unknown element throws. The exception type comes from the outflow
            // operation namespace even though the inflow loader is used.
            Assert.Throws<alnevan.galnelio.outflow.operation.OperationLoaderException>(() => operationLoader.CreateFromXml(XElement.Parse("<Teleport />")));
        }

        /// <summary>
        /// The SourceItem constructor takes key, parent key, id, parent id and entity in that
        /// order, as the resolution theory below also relies on.
        /// </summary>
        [Fact]
        public void InflowAndItsResultRoundTripSourcesAndWorkingSets()
        {
            var job = new Entity { EntityDef = "Job" };
            job.Key.Id = 301;
            var source = new Source { Name = "rows" };
            // Key r1, no parent, zero ids, and the job entity with key id 301.
            source.Items.Add(new SourceItem("r1", null, 0, 0, job));
            var inflow = new Inflow { Name = "jobs", PartitionId = 6 };
            inflow.Sources.Add(source);

            // The loaders here are built with a null constructor argument, which is enough for XML
            // reading and writing.
            var inflowLoader = new InflowLoader(null);
            var inflowXml = inflowLoader.CreateXml(inflow);
            var backInflow = inflowLoader.CreateFromXml(inflowXml);
            var backItem = Assert.Single(Assert.Single(backInflow.Sources).Items);
            Assert.Equal("r1", backItem.Key);
            // The entity written inside the source item reads back with its own key id 301.
            Assert.Equal(301, backItem.Entity.Key.Id);
            AssertXml.Same(inflowXml.ToString(), inflowLoader.CreateXml(backInflow));

            var set = new WorkingSet { Name = "jobs" };
            // Working set entry with key r1, parent key p1, source id 11 and the same job entity.
            set.AddEntry("rows", new SourceItem("r1", "p1", 11, 0, job), job);
            var result = new InflowResult { Name = "jobs" };
            result.WorkingSets.Add(set);
            var resultLoader = new InflowResultLoader(null);
            var resultXml = resultLoader.CreateXml(result);
            var backSet = Assert.Single(resultLoader.CreateFromXml(resultXml).WorkingSets);

            Entity found;
            // Lookup by key r1 returns the entity stored under that key.
            Assert.True(backSet.TryGetByKey("r1", out found));
            Assert.Equal(301, found.Key.Id);
            // Lookup uses the source item id 11, not the entity key 301, yet returns the same
            // entity.
            Assert.True(backSet.TryGetById(11, out found));
            // WorkingSetInfoByEntity is keyed by the entity instance, so the found object from the
            // read-back set is used as the key.
            var entry = backSet.WorkingSetInfoByEntity[found];
            Assert.Equal("p1", entry.ParentKey);
            Assert.Equal(301, entry.EntityId);
            // The collection initializer adds backSet to the new result's WorkingSets, so the
            // rewritten XML must match what was first written.
            AssertXml.Same(resultXml.ToString(), resultLoader.CreateXml(new InflowResult { Name = "jobs", WorkingSets = { backSet } }));
        }

        /// <summary>
        /// A nonzero id wins over a key, a zero id with a key resolves by key, and neither one
        /// gives None. Parent resolution follows the same rule.
        /// </summary>
        [Theory]
        [InlineData(5, "k", SourceItemResolution.ById)]
        [InlineData(0, "k", SourceItemResolution.ByKey)]
        [InlineData(0, "", SourceItemResolution.None)]
        public void SourceItemsResolveByIdBeforeKey(long id, string key, SourceItemResolution expected)
        {
            // Here the key and id go in the item's own slots, and Resolution is checked.
            Assert.Equal(expected, new SourceItem(key, null, id, 0, null).Resolution);
            // Here the same values go in the parent slots, and ParentResolution must follow the
            // same rule.
            Assert.Equal(expected, new SourceItem(null, key, 0, id, null).ParentResolution);
        }

        /// <summary>
        /// Adding a second entity under a key or id already present keeps the first one. An item
        /// with no key or id is still tracked per entity.
        /// </summary>
        [Fact]
        public void WorkingSetKeepsTheFirstEntityForAKeyOrId()
        {
            var set = new WorkingSet();
            var first = new Entity();
            var second = new Entity();
            // Both entries use key k and id 4. Only the first entity may be returned by either
            // lookup.
            set.AddEntry("rows", new SourceItem("k", null, 4, 0, first), first);
            set.AddEntry("rows", new SourceItem("k", null, 4, 0, second), second);
            // Empty key and zero id: the entity cannot be found by key, but it is still tracked in
            // the per-entity info.
            set.AddEntry("rows", new SourceItem("", null, 0, 0, new Entity()), new Entity());

            Entity found;
            Assert.True(set.TryGetByKey("k", out found));
            Assert.Same(first, found);
            Assert.True(set.TryGetById(4, out found));
            Assert.Same(first, found);
            // Only key k is indexed. The duplicate is not added, and the empty key is never
            // indexed.
            Assert.Single(set.EntitiesByKey);
            // All three adds create per-entity entries, because each entity is a distinct
            // instance.
            Assert.Equal(3, set.WorkingSetInfoByEntity.Count);
        }

        /// <summary>
        /// The partition path, its resolve mode, and a source's list of long values must survive
        /// the round trip.
        /// </summary>
        [Fact]
        public void OutflowLoaderRoundTripsPartitionAndNamedSources()
        {
            var outflow = new Outflow { Name = "export", PartitionPath = "/east", ResolvePartition = alnevan.galnelio.outflow.ResolvePartitionType.ByPath, NamedEntitySources = new List<NamedEntitySource>() };
            outflow.NamedEntitySources.Add(new NamedEntitySource { Name = "jobs", Values = new List<long> { 3, 5, 8 } });
            var loader = new OutflowLoader(null);
            var xml = loader.CreateXml(outflow);
            var back = loader.CreateFromXml(xml);
            Assert.Equal(alnevan.galnelio.outflow.ResolvePartitionType.ByPath, back.ResolvePartition);
            // The values keep their order: 3, 5, 8.
            Assert.Equal(new long[] { 3, 5, 8 }, Assert.Single(back.NamedEntitySources).Values);
            AssertXml.Same(xml.ToString(), loader.CreateXml(back));
        }

        /// <summary>
        /// Merging adds the other set's new paths and keys but keeps suggestions already present.
        /// </summary>
        [Fact]
        public void SuggestedAutoNumbersMergeKeepsExistingSuggestions()
        {
            var mine = new SuggestedAutoNumbers();
            mine.Add("Job.Number", "c1", "J-1");
            // Adding the same path and key twice replaces the earlier suggestion, so c1 holds J-2.
            mine.Add("Job.Number", "c1", "J-2");
            var theirs = new SuggestedAutoNumbers();
            theirs.Add("Job.Number", "c1", "J-9");
            theirs.Add("Job.Number", "c2", "J-3");
            theirs.Add("Task.Number", "c3", "T-1");

            // Merge brings in c2 under Job.Number and the whole Task.Number path. The other set's
            // J-9 for c1 does not override J-2.
            mine.Merge(theirs);
            // Changing the other set after the merge must not reach the merged set, whose T-1 is
            // checked below.
            theirs.Paths["Task.Number"].Suggested["c3"] = "changed";

            Assert.Equal("J-2", mine.Paths["Job.Number"].Suggested["c1"]);
            Assert.Equal("J-3", mine.Paths["Job.Number"].Suggested["c2"]);
            Assert.Equal("T-1", mine.Paths["Task.Number"].Suggested["c3"]);
        }

        /// <summary>
        /// A data store table and an exchange share setting are read into the container and written
        /// back.
        /// </summary>
        [Fact]
        public void ResourceContainerCarriesTheDataStoreAndExchange()
        {
            const string xml = "<Resources>" +
                               "<DataStore><Tables><Table EntityDefName='Sales.Order' DataSourceName='orders' BatchSize='50'>" +
                               "<Columns><Column AttributeName='Total' Template='{0}' DataType='Number' /></Columns></Table></Tables></DataStore>" +
                               "<Exchange Name='share'><ShareSettings OnEndDataSource='done' OnEndDataView='summary' /><DataViewDefs /><DataViews /></Exchange>" +
                               "</Resources>";
            var container = new ResourceContainer();
            var loader = new ResourceContainerLoader(null);
            // The reader fills the container passed in instead of returning a new one.
            loader.CreateFromXml(XElement.Parse(xml), container);

            var table = Assert.Single(container.DataStore.Tables);
            // The safe SQL name replaces the dot of the entity def name with an underscore:
            // Sales.Order becomes Sales_Order.
            Assert.Equal("Sales_Order", table.SafeSqlObjectName);
            Assert.Equal(50, table.BatchSize);
            Assert.Equal(EntityAttributeDataType.Number, Assert.Single(table.Columns).DataType);
            Assert.Equal("summary", container.Exchange.ShareSettingsOnEndDataView);

            var written = new XElement("Resources");
            // The writer adds its children to the element passed in.
            loader.CreateXml(container, written);
            // Only the DataStore and Exchange children are compared, so any other child the writer
            // adds is left out of the check.
            AssertXml.Same(xml, new XElement("Resources", written.Element("DataStore"), written.Element("Exchange")));
        }

        /// <summary>
        /// App groups are written into a bare Resources element and read back into a new container.
        /// </summary>
        [Fact]
        public void ResourceContainerKeepsItsAppGroups()
        {
            var container = new ResourceContainer();
            container.AppGroups.Add(new AppGroup { Name = "Sales", Label = "Sales apps" });
            var loader = new ResourceContainerLoader(null);
            var written = new XElement("Resources");
            loader.CreateXml(container, written);

            var back = new ResourceContainer();
            loader.CreateFromXml(written, back);
            Assert.Equal("Sales apps", Assert.Single(back.AppGroups).Label);
        }

        /// <summary>
        /// Status, counts, validation flag and diagnostic text must survive a round trip through
        /// the import state loader.
        /// </summary>
        [Fact]
        public void ImportStateLoaderRoundTripsCountsErrorsAndDiagnostics()
        {
            var state = new ImportState { ImportStatus = ImportStatus.Processing, Total = 10, ItemsUpdated = 4, PassedValidation = true, DiagnosticErrorMessage = "row 7: bad date" };
            state.ErrorMessages.Add("row 7");
            var loader = new ImportStateLoader();
            var xml = loader.CreateXmlFromImportState(state);
            var back = loader.CreateImportStateFromXml(xml);
            Assert.Equal(ImportStatus.Processing, back.ImportStatus);
            Assert.Equal(4, back.ItemsUpdated);
            Assert.True(back.PassedValidation);
            Assert.Equal("row 7: bad date", back.DiagnosticErrorMessage);
            AssertXml.Same(xml.ToString(), loader.CreateXmlFromImportState(back));
        }

        /// <summary>
        /// A report with keys, wizard, parameters, images and designer data is round-tripped, and
        /// each part is checked.
        /// </summary>
        [Fact]
        public void ReportLoaderRoundTripsAReportDefinition()
        {
            // DataSourceSchema is set as escaped text. After the round trip it is expected to
            // parse as a Schema element with Name s.
            var report = new Report
            {
                Name = "jobCosts", Label = "Job costs", AppName = "Jobs", Author = "ann", Editor = ReportEditor.Wizard, Type = ReportTypeEnum.View,
                Scope = ReportScope.PartitionOnly, Availability = ReportAvailability.Me, IsAuthor = true, HubDef = "hub",
                DataSourceSchema = "&lt;Schema Name=&quot;s&quot; /&gt;", ReportSettings = new ReportSettings(), Wizard = new ReportWizard { ReportTitle = "Costs" }
            };
            // Key and SourceKey are used without being assigned, so the report supplies them.
            // Their ids and partition id are set here.
            report.Key.Id = 5;
            report.Key.PartitionId = 2;
            report.SourceKey.Id = 4;
            report.DesignerData.Ref = "designer-1";
            report.Wizard.Sorts.Add(new alnevan.galnelio.data.Sort { FieldName = "Job.Name", Direction = alnevan.galnelio.data.Sort.SortOrder.Descending });
            // The parameter's data type is fixed by its constructor. Name, Value and Interactive
            // are set afterwards.
            report.Parameters = new List<ReportParameter> { new ReportParameter(EntityAttributeDataType.Text) { Name = "Status", Value = "Open", Interactive = true } };
            // Image bytes 9, 8 must come back unchanged, along with the image's size and variable
            // name.
            report.ReportImages.Add(new ReportImage { Type = ReportImageType.Static, VariableName = "logo", ImageData = new byte[] { 9, 8 }, Width = 20, Height = 10 });

            var loader = new ReportLoader();
            var xml = loader.CreateXml(report);
            var back = loader.CreateFromXml(xml);

            Assert.Equal(5, back.Key.Id);
            Assert.Equal(2, back.Key.PartitionId);
            Assert.Equal(4, back.SourceKey.Id);
            Assert.Equal(ReportEditor.Wizard, back.Editor);
            Assert.Equal(ReportAvailability.Me, back.Availability);
            Assert.Equal("designer-1", back.DesignerData.Ref);
            Assert.Equal("Costs", back.Wizard.ReportTitle);
            Assert.Equal(alnevan.galnelio.data.Sort.SortOrder.Descending, Assert.Single(back.Wizard.Sorts).Direction);
            Assert.Equal("Open", Assert.Single(back.Parameters).Value);
            Assert.Equal(new byte[] { 9, 8 }, Assert.Single(back.ReportImages).ImageData);
            // The read-back schema text must parse as XML, not stay in the escaped form it was
            // assigned in.
            Assert.Equal("s", XElement.Parse(back.DataSourceSchema).Attribute("Name").Value);
            AssertXml.Same(xml.ToString(), loader.CreateXml(back));
        }

        /// <summary>
        /// The width is written once, then read under a culture that uses a comma as its decimal
        /// separator.
        /// </summary>
        [Fact]
        public void ReportWizardColumnWidthReadsBackUnderACommaCulture()
        {
            var wizard = new ReportWizard();
            // 12.5 has a fractional part, so misreading the decimal point would change the number.
            wizard.Columns.Add(new ReportWizardColumn { Label = "Cost", EntityName = "Job", EntityAttributeName = "Job.Cost", Width = 12.5 });
            // The XML is written before the culture changes, so the text holds the value as the
            // writer formats it.
            var xml = new ReportWizardLoader().CreateXml(wizard);

            var previous = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                // Under de-DE the decimal separator is a comma. A parse that follows the current
                // culture would not return 12.5 from the text written above.
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                Assert.Equal(12.5, Assert.Single(new ReportWizardLoader().CreateFromXml(xml).Columns).Width);
            }
            finally
            {
                // The culture is per thread and would otherwise leak into later tests run on it.
                System.Globalization.CultureInfo.CurrentCulture = previous;
            }
        }

        /// <summary>
        /// A list reader and writer pair: a single item with a guid, page count and title must
        /// round-trip.
        /// </summary>
        [Fact]
        public void ReportItemLoaderRoundTripsRunResults()
        {
            const string xml = "<ReportItems><ReportItem Guid='6f9619ff-8b86-d011-b42d-00c04fc964ff' PageCount='3' Title='Costs' /></ReportItems>";
            var loader = new ReportItemLoader();
            var item = loader.CreateListFromXml(XElement.Parse(xml)).Single();
            Assert.Equal(3, item.PageCount);
            // The writer takes any sequence of items and wraps them in ReportItems.
            AssertXml.Same(xml, loader.CreateListXml(new[] { item }));
        }

    }

    /// <summary>
    /// All tests in this class share one fixture, so the server's recorded requests and canned
    /// results persist between them. That is why sent picks the last matching request.
    /// </summary>
    public class ControllerScriptTests : IClassFixture<PlatformServerFixture>
    {
        /// <summary>
        /// Set once by xUnit through the constructor and read by the two properties below.
        /// </summary>
        private readonly PlatformServerFixture _fixture;

        public ControllerScriptTests(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// The fixture's in-process server, which records requests and answers commands with the
        /// results registered on it.
        /// </summary>
        private PlatformServer Server { get { return _fixture.Server; } }

        /// <summary>
        /// Settings handed to each controller, so the controllers talk to the fixture's server.
        /// </summary>
        private ControllerSettings Settings { get { return _fixture.Settings; } }

        // The parameters of the last Execute of the command, as the server read them.
        private ParameterCollection sent(string commandName)
        {
            // Finds the most recent recorded request whose command list names the command. An
            // earlier test or call may have sent the same command.
            var recorded = Server.Requests.Last(r => r.Commands.Contains(commandName));
            // The body is form encoded. Each pair is split at its equals sign and both halves are
            // URL-decoded into a field map.
            var form = recorded.Body.Split('&').Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1]));
            ServiceOptions options;
            // RequestXml holds the wrapped service request. Unwrap also gives options, which are
            // not used. The last Execute for the command supplies its parameters.
            return new ServiceRequestLoader().CreateFromXml(ServiceHelper.Unwrap(form["RequestXml"], out options))
                .Executes.Last(e => e.CommandName == commandName).Parameters;
        }

        private static XElement sentXml(ParameterCollection parameters, string name)
        {
            // XML-valued parameters arrive XML-encoded inside the request, so they are decoded
            // before being parsed as an element.
            return XElement.Parse(StringHelper.XmlDecode(parameters.GetParameterValue(name)));
        }

        /// <summary>
        /// The canned answer holds one target item. The test checks both the result read from it
        /// and the outflow XML the controller sent.
        /// </summary>
        [Fact]
        public void OutflowControllerRunSendsTheOutflowAndReadsItsTargets()
        {
            var entity = new Entity { EntityDef = "Order" };
            entity.Key.Id = 55;
            var target = new Target { Name = "orders" };
            target.Items.Add(new TargetItem { Entity = entity });
            var answer = new OutflowResult { Name = "export" };
            answer.Targets.Add(target);
            // The canned result must be registered before Run, because the controller reads it
            // during the call.
            Server.SetCommandResult("Outflow.Run", new OutflowResultLoader(null).CreateXml(answer).ToString());

            var outflow = new Outflow { Name = "export", PartitionId = 4, NamedEntitySources = new List<NamedEntitySource>() };
            outflow.NamedEntitySources.Add(new NamedEntitySource { Name = "orders", Values = new List<long> { 1, 2 } });
            DataResult<OutflowResult> result = null;
            // The callback stores the result. The assertions that follow rely on it having run
            // before Run returns.
            new OutflowController(Settings, null).Run(outflow, r => result = r);

            Assert.True(result.CompletedWithoutErrors);
            var item = Assert.Single(Assert.Single(result.Result.Targets).Items);
            // The target item's Id is expected to come from its entity's key, 55.
            Assert.Equal(55, item.Id);
            Assert.Equal("Order", item.Entity.EntityDef);
            var outflowXml = sentXml(sent("Outflow.Run"), "Outflow");
            Assert.Equal("4", outflowXml.Attribute("PartitionId").Value);
            // The list of values is sent as one comma-joined attribute, so 1 and 2 become "1,2".
            Assert.Equal("1,2", outflowXml.Element("NamedEntitySources").Element("NamedEntitySource").Attribute("Values").Value);
        }

        /// <summary>
        /// The same definition XML answers both the list call and the single call, so the two
        /// readers can be compared on equal input.
        /// </summary>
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

            // The outflow TransformOperation is a different type from the inflow one, so it is
            // named in full.
            var transform = Assert.IsType<alnevan.galnelio.outflow.operation.TransformOperation>(Assert.Single(Assert.Single(defs.Result).Operations));
            Assert.Equal("Amount", Assert.Single(transform.Attributes).Alias);
            Assert.Equal("All orders", def.Result.Description);
            // GetDef sends the definition's name as its Name parameter.
            Assert.Equal("orders", sent("Outflow.GetDef").GetParameterValue("Name"));
            // The definition read from the server must write back to the same XML.
            AssertXml.Same(defXml, new OutflowDefLoader().CreateXml(def.Result));
        }

        /// <summary>
        /// Saves a rule, predicts its value, and reads configurations for one attribute and for a
        /// whole app, all against the shared server.
        /// </summary>
        [Fact]
        public void AutoNumberControllerSendsTheRuleAndReadsConfigurations()
        {
            var rule = new AutoNumber { EntityDefName = "Job", EntityDefAttributeName = "Number", Prefix = "J-", StartingNumber = 100, Width = 5 };
            rule.Tokens.Add(new AttributeToken { Label = "Year", Value = "{yyyy}" });
            rule.PrefixDependencyPaths.Add("Job.Type");
            // The rule's XML is used both as the canned answer and as the expected payload of the
            // save call.
            var ruleXml = new AutoNumberLoader().CreateXml(rule).ToString();

            // The prediction is answered with a CurrentValue element, whose Value attribute must
            // be read as the long 1042.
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
            // No canned result is registered for SaveAutoNumber. The test still expects the save
            // to complete without errors.
            controller.SaveAutoNumber(rule, r => saved = r);
            controller.PredictCurrentValue(rule, r => predicted = r);
            // Arguments: partition 3, entity def Job, attribute Number. Only the attribute name is
            // checked among the sent parameters.
            controller.GetAutoNumberForAttribute(3, "Job", "Number", r => forAttribute = r);
            controller.GetAppAutoNumberConfiguration(3, "Jobs", r => forApp = r);

            Assert.True(saved.CompletedWithoutErrors);
            // The rule sent in the AutoNumber parameter must match the XML the loader writes for
            // it.
            AssertXml.Same(ruleXml, sentXml(sent("AutoNumber.SaveAutoNumber"), "AutoNumber"));
            Assert.Equal(1042, predicted.Result);
            Assert.Equal("J-", forAttribute.Result.Prefix);
            Assert.Equal(5, forAttribute.Result.Width);
            Assert.Equal("{yyyy}", Assert.Single(forAttribute.Result.Tokens).Value);
            Assert.Equal("Number", sent("AutoNumber.GetAutoNumberForAttribute").GetParameterValue("EntityAttributeName"));
            Assert.Equal("Job", Assert.Single(forApp.Result).EntityDefName);
            Assert.Equal("Jobs", sent("AutoNumber.GetAppAutoNumberConfiguration").GetParameterValue("AppName"));
        }

        /// <summary>
        /// Reads a configuration from the canned answer, saves it back, and checks what the save
        /// sent.
        /// </summary>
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
            // Saving the object just read checks that reading and sending keep the same fields.
            controller.SaveConfiguration(read.Result, r => saved = r);
            Assert.True(saved.CompletedWithoutErrors);
            // The save sends the configuration as an XML-encoded parameter named Configuration.
            var sentConfig = sentXml(sent("DataStore.SaveConfiguration"), "Configuration");
            Assert.Equal("db.example", sentConfig.Attribute("DatabaseServerNamePublic").Value);
            Assert.Equal("Jobs", sentConfig.Descendants("DataStoreAppConfiguration").Single().Attribute("AppName").Value);
        }

        /// <summary>
        /// Starting an import sends the batch and data source. Checking it returns the canned
        /// ImportState inside the result XML.
        /// </summary>
        [Fact]
        public void ImportControllerStartsAndChecksAnImport()
        {
            var state = new ImportState { ImportStatus = ImportStatus.Done, Total = 3, NewSuccessful = 2, Failed = 1, FileName = "jobs.csv" };
            state.ErrorMessages.Add("Row 3: missing name");
            Server.SetCommandResult("Import.CheckImportStatus", new ImportStateLoader().CreateXmlFromImportState(state).ToString());
            var controller = new ImportController(Settings, null);

            ExecuteResult started = null;
            ExecuteResult status = null;
            // Arguments: batch id, partition 6, data source name.
            controller.Import("batch-1", 6, "Jobs.List", r => started = r);
            controller.GetStatus("batch-1", r => status = r);

            Assert.True(started.CompletedWithoutErrors);
            var startParameters = sent("Import.StartImport");
            Assert.Equal("Jobs.List", startParameters.GetParameterValue("DataSource"));
            Assert.Equal("batch-1", startParameters.GetParameterValue("BatchId"));
            // ResultXml wraps the state, so its ImportState child is passed to the loader.
            var back = new ImportStateLoader().CreateImportStateFromXml(status.ResultXml.Element("ImportState"));
            Assert.Equal(ImportStatus.Done, back.ImportStatus);
            Assert.Equal(2, back.NewSuccessful);
            Assert.Equal("jobs.csv", back.FileName);
            Assert.Equal("Row 3: missing name", Assert.Single(back.ErrorMessages));
        }

        /// <summary>
        /// Covers two controllers in one test, since each only sends a command and reads a simple
        /// answer.
        /// </summary>
        [Fact]
        public void ExportAndExchangeListControllersSendTheirCommands()
        {
            Server.SetCommandResult("ExchangeList.GetExchangeEntityViews",
                "<Files><File Id='9' Name='jobs.xlsx' /><File Id='10' Name='jobs.csv' /></Files>");

            ExecuteResult exported = null;
            // The data source name contains an ampersand, so the sent value is XML-encoded and
            // must be decoded before comparing.
            new ExportController(Settings, null).Export("Jobs & Tasks", 6, true, r => exported = r);
            DataResult<List<FileItem>> views = null;
            new ExchangeListController(Settings, null).GetExchangeViews(21, r => views = r);

            Assert.True(exported.CompletedWithoutErrors);
            Assert.Equal("Jobs & Tasks", StringHelper.XmlDecode(sent("Export.Export").GetParameterValue("DataSource")));
            Assert.Equal(2, views.Result.Count);
            // The entity id 21 is sent as text in the EntityId parameter.
            Assert.Equal("21", sent("ExchangeList.GetExchangeEntityViews").GetParameterValue("EntityId"));
        }

        /// <summary>
        /// Running a report adds a PartitionId parameter and fills the UserKey placeholder from the
        /// session. GetReport with a null partition sends zero.
        /// </summary>
        [Fact]
        public void ReportControllerRunsReportsWithThePartitionAndUserParameters()
        {
            var controller = new ReportController(Settings, null);
            // The "{UserKey}" value is a placeholder that the controller is expected to replace
            // before sending.
            var parameters = new List<ReportParameter> { new ReportParameter(EntityAttributeDataType.Text) { Name = "UserKey", Value = "{UserKey}" } };

            ExecuteResult run = null;
            controller.RunReport(8, "jobCosts", 5, parameters, "Status = 'Open'", r => run = r);
            Assert.True(run.CompletedWithoutErrors);
            var sentRun = sent("Report.Run");
            Assert.Equal("jobCosts", sentRun.GetParameterValue("ReportName"));
            Assert.Equal("Status = 'Open'", sentRun.GetParameterValue("AdditionalCriteria"));
            var sentParameters = new ReportParameterLoader(null).CreateListFromXml(sentXml(sentRun, "Parameters")).ToList();
            // A PartitionId parameter carrying 8, the first argument of RunReport, is added to the
            // sent parameter list.
            Assert.Equal("8", sentParameters.Single(p => p.Name == "PartitionId").Value.ToString());
            // The placeholder must be replaced with the fixture session's PersonalDomainKey.
            Assert.Equal(_fixture.Session.PersonalDomainKey, sentParameters.Single(p => p.Name == "UserKey").Value);

            ExecuteResult quick = null;
            // A quick report sends its report file name as DataSourceReportFile.
            controller.RunQuickReport(8, "costs.mrt", null, null, r => quick = r);
            Assert.Equal("costs.mrt", sent("Report.RunQuick").GetParameterValue("DataSourceReportFile"));

            ExecuteResult fetched = null;
            controller.GetReport(null, "jobCosts", 5, r => fetched = r);
            var sentGet = sent("Report.Get");
            // A null partition argument is sent as "0". Leaving out the parameters leaves the
            // Parameters value empty.
            Assert.Equal("0", sentGet.GetParameterValue("PartitionId"));
            Assert.True(string.IsNullOrEmpty(sentGet.GetParameterValue("Parameters")));
        }

        /// <summary>
        /// Registers canned answers for the checking calls, then runs save, new, validate,
        /// parameter lookup, designer edit and entity def lookup in turn.
        /// </summary>
        [Fact]
        public void ReportControllerSavesAndChecksReportDefinitionsAndFiles()
        {
            Server.SetCommandResult("Report.ValidateReportFile", "<ComponentNames><ComponentName>Table1</ComponentName><ComponentName>Chart1</ComponentName></ComponentNames>");
            Server.SetCommandResult("Report.GetEntityDef", "<EntityDef Label='Job' LabelPlural='Jobs' />");
            Server.SetCommandResult("Report.GetReportParametersForReportFileItem",
                "<Parameters><Parameter DataType='Text' Name='Status' Label='Status' Interactive='True' /></Parameters>");
            var controller = new ReportController(Settings, null);
            var report = new Report { Name = "jobCosts", Label = "Job costs" };
            // The file's FileId 77 must reach the server inside the sent ReportFileItem XML.
            var file = new FileItem { FileName = "costs.mrt", FileId = 77 };

            ExecuteResult saved = null;
            ExecuteResult created = null;
            DataResult<List<string>> components = null;
            DataResult<List<ReportParameter>> fileParameters = null;
            controller.SaveReport(report, r => saved = r);
            controller.NewReport(3, "Jobs", r => created = r);
            controller.ValidateReportFile(file, r => components = r);
            controller.GetReportParametersForReportFileItem(file, r => fileParameters = r);
            ExecuteResult edited = null;
            DataResult<EntityDef> entityDef = null;
            // The partition argument is null here too, and the sent PartitionId must again be "0".
            controller.EditInDesigner(null, report, r => edited = r);
            controller.GetEntityDef("Job", true, 3, r => entityDef = r);

            Assert.True(saved.CompletedWithoutErrors);
            // The report is sent as XML-encoded text in ReportXml, and reading it back must keep
            // the Label.
            Assert.Equal("Job costs", new ReportLoader().CreateFromXml(sentXml(sent("Report.Save"), "ReportXml")).Label);
            Assert.Equal("Jobs", sent("Report.New").GetParameterValue("AppName"));
            // The component names come back in the order the canned answer lists them.
            Assert.Equal(new[] { "Table1", "Chart1" }, components.Result);
            Assert.Equal("77", sentXml(sent("Report.ValidateReportFile"), "ReportFileItem").Attribute("FileId").Value);
            Assert.Equal("Status", Assert.Single(fileParameters.Result).Label);
            var sentEdit = sent("Report.EditInDesigner");
            Assert.Equal("0", sentEdit.GetParameterValue("PartitionId"));
            Assert.Equal("jobCosts", sentXml(sentEdit, "ReportXml").Attribute("Name").Value);
            Assert.Equal("Jobs", entityDef.Result.LabelPlural);
            Assert.Equal("Job", sent("Report.GetEntityDef").GetParameterValue("EntityDefName"));
        }

        /// <summary>
        /// Seeds one stored report through the data source controller, then reads it back through
        /// the report controller.
        /// </summary>
        [Fact]
        public void ReportControllerListsTheReportsOfAnApp()
        {
            // The data source name and entity def name are the ones the report listing is expected
            // to read from.
            var dataSource = new DataSource("alnevan_Report.ReportListData");
            var stored = new Entity { EntityDef = "alnevan_Report.Report" };
            stored.AddAttribute("Report.Name", EntityAttributeDataType.Text, "jobCosts");
            stored.AddAttribute("Report.AppName", EntityAttributeDataType.Text, "Jobs");
            // Editor and Availability are stored as text and must come back as the enum members
            // Designer and Group.
            stored.AddAttribute("Report.Editor", EntityAttributeDataType.Text, "Designer");
            stored.AddAttribute("Report.Availability", EntityAttributeDataType.Text, "Group");
            stored.AddAttribute("Report.UserCanEdit", EntityAttributeDataType.Boolean, true);
            stored.AddAttribute("Report.UserCanDelete", EntityAttributeDataType.Boolean, false);
            var entitySet = new EntitySet();
            entitySet.Entities.Add(stored);
            alnevan.galnelio.service.save.SaveResult saved = null;
            // The save must complete before the listing runs, and the assertion below confirms it
            // did.
            new DataSourceController(Settings, null).Save(dataSource, new DataSourceCriteria(dataSource), entitySet, r => saved = r);
            Assert.True(saved.CompletedWithoutErrors);

            DataResult<List<Report>> reports = null;
            new ReportController(Settings, null).GetReportsByAppName("Jobs", 3, r => reports = r);

            var report = Assert.Single(reports.Result);
            Assert.Equal("jobCosts", report.Name);
            Assert.Equal(ReportEditor.Designer, report.Editor);
            Assert.Equal(ReportAvailability.Group, report.Availability);
            Assert.True(report.CanUserEdit);
            Assert.False(report.CanUserDelete);
            // The stored entity had no key set, so a positive id shows that the save assigned one.
            Assert.True(report.Key.Id > 0);
        }

    }

    /// <summary>
    /// Compares XML in a canonical form, so round-trip tests pass whatever attribute order or CDATA
    /// form the writers use.
    /// </summary>
    internal static class AssertXml
    {
        // Attribute order and CDATA wrapping carry no meaning, so both sides are compared without them.
        private static string canon(XElement element)
        {
            // Attributes are sorted by name, child elements are rebuilt the same way, CDATA
            // becomes plain text with the same value, and any other node is kept as it is.
            var copy = new XElement(element.Name,
                element.Attributes().OrderBy(a => a.Name.ToString()).Select(a => new XAttribute(a)),
                element.Nodes().Select(n => n is XElement e ? (XNode)XElement.Parse(canon(e)) : n is XCData c ? new XText(c.Value) : n));
            // DisableFormatting keeps indentation out of the string, so both sides compare on
            // content only.
            return copy.ToString(SaveOptions.DisableFormatting);
        }

        public static void Same(string expected, XElement actual)
        {
            // The expected side is parsed from a string, and both sides go through the same
            // canonical form before the string comparison.
            Assert.Equal(canon(XElement.Parse(expected)), canon(actual));
        }
    }
}
