/*
 * These xUnit tests exercise the galnelio client library in two ways. Many tests build model
 * objects, write them to XML, bytes or entities with their loaders, read them back and compare the
 * results. Most of the rest send requests through controllers to the server held by
 * PlatformServerFixture. Before a call, a test sets the command results the server should answer
 * with; afterwards it checks the recorded request bodies through the sent helper. The fixture's
 * server, session and settings are shared by every test in WorkflowTests, so a test that changes
 * the upload chunk size or a command result puts it back when later tests depend on it. The host
 * service log queue test sits in its own non-parallel collection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using alnevan.galnelio.comment;
using alnevan.galnelio.common;
using alnevan.galnelio.communications;
using alnevan.galnelio.communications.loader;
using alnevan.galnelio.configuration;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.domainnotification;
using alnevan.galnelio.domainnotification.loader;
using alnevan.galnelio.email;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.hostservicelog;
using alnevan.galnelio.logging;
using alnevan.galnelio.message;
using alnevan.galnelio.message.loader;
using alnevan.galnelio.messaging;
using alnevan.galnelio.messaging.loader;
using alnevan.galnelio.performance;
using alnevan.galnelio.queue;
using alnevan.galnelio.recurrence;
using alnevan.galnelio.scheduling;
using alnevan.galnelio.service;
using alnevan.galnelio.signature.loader;
using alnevan.galnelio.task;
using alnevan.galnelio.task.notification;
using alnevan.galnelio.task.notification.loader;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.workflow.activity.loader;
using alnevan.galnelio.workflow.loader;
using alnevan.galnelio.workflow.migration;

namespace alnevan.galnelio.Tests
{
    /// <summary>
    /// xUnit builds one PlatformServerFixture for the whole class. Recorded requests, command
    /// results and the chunk size are therefore shared across tests, and helpers such as sent
    /// search the requests made so far, not only those of the current test.
    /// </summary>
    public class WorkflowTests : IClassFixture<PlatformServerFixture>
    {
        private readonly PlatformServerFixture _fixture;

        public WorkflowTests(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Several tests read their callback variables straight after calling a controller. That
        /// only works if the controllers built from these settings have run the callback by the
        /// time the call returns.
        /// </summary>
        private ControllerSettings settings()
        {
            return _fixture.Settings;
        }

        [Fact]
        public async System.Threading.Tasks.Task LoggingClientConnectsToTheLoggingServiceUrlSettingAndReportsAFailedService()
        {
            // Port 0 lets the operating system pick a free loopback port. The chosen port is read
            // back from LocalEndpoint to build the service URL.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var url = "net.tcp://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/LoggingService";
                // The URL is written into the test host's own configuration file. Removing the key
                // before adding it keeps the setting at a single value, because adding to an
                // existing key in this collection extends the entry instead of replacing it.
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Remove("LoggingServiceUrl");
                config.AppSettings.Settings.Add("LoggingServiceUrl", url);
                config.Save(ConfigurationSaveMode.Modified);
                // RefreshSection drops the cached appSettings, so the next read through
                // ConfigurationManager sees the saved URL and not the value loaded at start-up.
                ConfigurationManager.RefreshSection("appSettings");

                // The service end reads the connection preamble and hangs up without answering.
                var preamble = System.Threading.Tasks.Task.Run(() => readUntil(listener, url));
                var controller = new LoggingController();

                // On failure WriteException reports a return value of 0 and does not throw. The
                // awaited preamble then shows that the connection still went to the configured
                // address, because the net.tcp preamble carries the target URL.
                Assert.Equal(0L, controller.WriteException("message", "stack", "source"));
                Assert.Contains(url, await preamble);

                // Each logging call opens a fresh connection, so a second accept has to be waiting
                // before WriteExceptionWithDetails runs. That method lets the communication
                // failure escape, and ThrowsAny accepts any subclass of CommunicationException.
                var second = System.Threading.Tasks.Task.Run(() => readUntil(listener, url));
                Assert.ThrowsAny<CommunicationException>(() => controller.WriteExceptionWithDetails("message", "stack", "source", "details"));
                Assert.Contains(url, await second);
            }
            finally
            {
                // The listener stops first so no accept is left pending. Then the setting is
                // removed from the configuration file and the section refreshed, so later runs of
                // the test host do not pick up a URL to a port that is gone.
                listener.Stop();
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Remove("LoggingServiceUrl");
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }

        /// <summary>
        /// Accepts one connection and collects its bytes until their UTF-8 text contains the given
        /// text or the peer closes. It then returns everything received, so a failing Contains
        /// assertion shows what did arrive.
        /// </summary>
        private static string readUntil(TcpListener listener, string text)
        {
            // Disposing the client at the end of the using block closes the socket. That is the
            // hang-up the logging client sees in place of a reply.
            using (var client = listener.AcceptTcpClient())
            {
                var stream = client.GetStream();
                // With a 5000 ms read timeout, a client that sends nothing makes Read throw
                // instead of blocking the test forever.
                stream.ReadTimeout = 5000;
                var received = new MemoryStream();
                var buffer = new byte[1024];
                int read;
                // The whole buffer is decoded again before each read, so text split across two
                // reads is still found. The loop also ends when Read returns 0 because the client
                // closed its side.
                while (!Encoding.UTF8.GetString(received.ToArray()).Contains(text) && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    received.Write(buffer, 0, read);
                }
                return Encoding.UTF8.GetString(received.ToArray());
            }
        }

        [Fact]
        public void QueueContextRoundTripsThroughItsColonSeparatedForm()
        {
            // The eleven constructor arguments appear in ToString in the same order, joined by
            // colons. For example, 7 and byte 3 become the leading "7:3".
            var context = new QueueContext(7L, (byte)3, 11L, "user", 12L, 13L, 14L, 1, 2, "item", "concurrency");

            var text = context.ToString();
            // The string constructor parses the colon-separated form. Writing the parsed object
            // again must give the same text, and TargetDomainId comes back as the seventh field,
            // 14.
            var read = new QueueContext(text);

            Assert.Equal("7:3:11:user:12:13:14:1:2:item:concurrency", text);
            Assert.Equal(text, read.ToString());
            Assert.Equal(14L, read.TargetDomainId);
            // Fewer than eleven fields leave every value at its default.
            Assert.Null(new QueueContext("7:3:11").ParentQueueId);
            // The copying constructor, given a default context, empty text and nulls, still leaves
            // TimeZoneId null. An empty argument does not turn into an empty time zone.
            Assert.Null(new QueueContext(new QueueContext(), null, null, "", null, null, null).TimeZoneId);
        }

        [Fact]
        public void EmailAddressParsesValidAddressesAndComparesByAddress()
        {
            // Parse trims surrounding white space, so the stored address has no leading or
            // trailing spaces.
            var address = EmailAddress.Parse(" someone@example.com ");

            Assert.Equal("someone@example.com", address.ToString());
            // Equality holds through the == operator, Equals and the default comparer used by
            // Contains. Two separately built objects with the same address therefore count as the
            // same in each of these checks.
            Assert.True(address == new EmailAddress("someone@example.com"));
            Assert.True(address.Equals(new EmailAddress("someone@example.com")));
            Assert.Contains(new EmailAddress("someone@example.com"), new[] { address });
            // The three parse forms report a bad address differently: ParseNoException returns
            // null, TryParse returns false, and Parse throws. Assert.Throws<Exception> passes only
            // when the exception's type is exactly System.Exception, not a subclass.
            Assert.Null(EmailAddress.ParseNoException("not an address"));
            Assert.False(EmailAddress.TryParse("someone@", out _));
            Assert.Throws<Exception>(() => EmailAddress.Parse("a b@example.com"));
        }

        [Theory]
        [InlineData(RecurrenceDayOfWeek.Sunday, DayOfWeek.Sunday)]
        [InlineData(RecurrenceDayOfWeek.Saturday, DayOfWeek.Saturday)]
        public void RecurrenceDayOfWeekConvertsToTheSystemDay(RecurrenceDayOfWeek day, DayOfWeek expected)
        {
            // The two cases check both ends of the week, so an off-by-one mapping between the
            // enumerations fails one of them.
            Assert.Equal(expected, Converters.FromRecurrenceDayOfWeek(day));
        }

        [Fact]
        public void TimingMeasuresTheElapsedMillisecondsOfAnAction()
        {
            // MeasureElapsed runs the action and returns its duration in milliseconds as a double.
            var elapsed = Timing.MeasureElapsed(() => Thread.Sleep(60));

            // The wide upper bound allows for a busy test machine, and the lower bound of 50
            // allows for sleep and timer granularity around the 60 ms sleep.
            Assert.InRange(elapsed, 50d, 5000d);
        }
    
        /// <summary>
        /// Builds a workflow definition with at least one of each part: step, event, activity,
        /// transition, guard, action, maintenance view, trigger and migration. A round trip through
        /// the loader that drops any part then shows up as a difference in the XML.
        /// </summary>
        private static WorkflowDef createWorkflowDef()
        {
            var def = new WorkflowDef { Name = "Approval", AppName = "App", Label = "Approval", Version = "2", Kind = WorkflowKind.Document, Debug = BooleanType.True, SourceEntityDef = "App.Doc" };
            var step = new WorkflowStepDef { Name = "Review", Label = "Review", StepMigration = new WorkflowStepDefMigration().HubStep("HubReview") };
            step.Events.Add(new WorkflowEvent { Name = "enter", Type = WorkflowEventType.OnEnter });
            // The CreateTask settings hold their own WorkflowStepDef carrying only a name. The
            // round trip has to keep this nested step separate from the step that owns the
            // activity.
            step.Events[0].Activities.Add(new Activity { Name = "task", ActivityType = ActivityType.CreateTask, Settings = new CreateTaskActivitySettings { Name = "Review task", Step = new WorkflowStepDef { Name = "Review" } } });
            def.Steps.Add(step);
            var transition = new WorkflowStepTransition { Source = "Start", Target = "Review" };
            // One guard has no error and one has an ErrorMessage, so the reader is checked both
            // for leaving Error null and for filling it.
            transition.Guards.Add(new WorkflowGuard { Name = "NoError" });
            transition.Guards.Add(new WorkflowGuard { Name = "WithError", Error = new ErrorMessage("Title", "A title is needed") });
            def.StepTransitions.Add(transition);
            def.Actions.Add(new WorkflowAction { Name = "Approve", CloseTask = BooleanType.True });
            def.MaintenanceViews.Add(new WorkflowMaintenanceView { EntityDefName = "App.Doc", ViewName = "DocView" });
            def.WorkflowTriggers.Add(new WorkflowTrigger { Name = "OnNew", WorkflowName = "Approval", EntityDefName = "App.Doc" });
            // The fluent migration calls each return their object, so a whole conversion with a
            // task map and remap rule can be built in one expression and stored on the definition.
            def.WorkflowDefMigration = new WorkflowDefMigration().HubDef("HubApproval")
                .Conversion(new Conversion().From("Old").To("Review").TaskMap(new TaskMap().StepIndex(1).To("ReviewTask").RemapTo(new RemapTo().ParentPath("Doc").Match(alnevan.galnelio.workflow.migration.MatchType.TaskOwner))));
            return def;
        }

        [Fact]
        public void WorkflowDefRoundTripsThroughXml()
        {
            var loader = new WorkflowDefLoader();
            // CreateXml and CreateFromXml are inverse methods on the same loader. The later text
            // comparison needs both directions to agree on every element and attribute.
            var xml = loader.CreateXml(createWorkflowDef());

            var read = loader.CreateFromXml(xml);

            // The XML of the definition read back must equal the first XML character for
            // character, so any value the reader loses or renames makes this fail. The following
            // asserts then pin a few values by name for clearer failures.
            Assert.Equal(xml.ToString(), loader.CreateXml(read).ToString());
            Assert.Equal(WorkflowKind.Document, read.Kind);
            Assert.Equal("HubReview", read.Steps[0].StepMigration.HubStep());
            Assert.Equal("HubApproval", read.WorkflowDefMigration.HubDef());
            var taskMap = read.WorkflowDefMigration.Conversions().Single().TaskMaps().Single();
            // The four task map values are packed into arrays so that one Equal compares them
            // together. Step index 1, the target name, the parent path and the match type all have
            // to survive the nested migration XML.
            Assert.Equal(new object[] { 1, "ReviewTask", "Doc", alnevan.galnelio.workflow.migration.MatchType.TaskOwner }, new object[] { taskMap.StepIndex(), taskMap.To(), taskMap.RemapTo().ParentPath(), taskMap.RemapTo().Match() });
            // The activity settings come back as their concrete type, so the reader picks the
            // settings class from the activity type.
            Assert.IsType<CreateTaskActivitySettings>(read.Steps[0].Events[0].Activities[0].Settings);
            Assert.Null(read.StepTransitions[0].Guards[0].Error);
            Assert.Equal("A title is needed", read.StepTransitions[0].Guards[1].Error.Detail);
            Assert.Equal("Approve", read.Actions.Single().Name);
            Assert.Equal("DocView", read.MaintenanceViews.Single().ViewName);
            Assert.Equal("OnNew", read.WorkflowTriggers.Single().Name);
        }

        [Fact]
        public void WorkflowDefCopyIsDeepAndWritesTheSameXml()
        {
            var def = createWorkflowDef();
            var loader = new WorkflowDefLoader();

            // Passing true asks for a deep copy. Changing an activity name in the copy must leave
            // the source definition's activity untouched, and the NotSame check confirms the steps
            // are distinct objects.
            var copy = new WorkflowDef(def, true);
            copy.Steps[0].Events[0].Activities[0].Name = "changed";

            Assert.NotSame(def.Steps[0], copy.Steps[0]);
            Assert.Equal("task", def.Steps[0].Events[0].Activities[0].Name);
            // The name is set back before comparing, so the XML of the copy and of the source
            // differ only if copying lost or changed something.
            copy.Steps[0].Events[0].Activities[0].Name = "task";
            Assert.Equal(loader.CreateXml(def).ToString(), loader.CreateXml(copy).ToString());
        }

        [Fact]
        public void ActivitySettingsOfEveryKindRoundTripThroughXml()
        {
            // The list holds one activity for each of eleven settings types. The assertions below
            // reach into it by index, so its order matters: 0 is the activity notification, 1 the
            // task, 4 the signature request and 5 the step transition.
            var activities = new List<Activity>
            {
                new Activity { ActivityType = ActivityType.CreateActivityNotification, Settings = new CreateActivityNotificationSettings { OwnerRole = "Owner" } },
                new Activity { ActivityType = ActivityType.CreateTask, Settings = new CreateTaskActivitySettings { Name = "Task", Step = new WorkflowStepDef { Name = "S1" } } },
                new Activity { ActivityType = ActivityType.UpdateTask, Settings = new UpdateTaskActivitySettings { StepName = "S1", TaskName = "T", TargetStep = "S2", EntityTransformName = "X" } },
                new Activity { ActivityType = ActivityType.EntityTransform, Settings = new EntityTransformActivitySettings { EntityTransformName = "X" } },
                new Activity { ActivityType = ActivityType.SendForSignature, Settings = new SendForSignatureActivitySettings { FileSource = "Attachment", Subject = "Sign", NotifyParticipants = true, CompletedTargetWorkflowAction = "Signed" } },
                new Activity { ActivityType = ActivityType.StepTransition, Settings = new StepTransitionActivitySettings { Source = "S1", Target = "S2", ExitCurrentStep = false, StepTransitionActivityType = StepTransitionActivityType.ReissueTask } },
                new Activity { ActivityType = ActivityType.InvokeMethod, Settings = new InvokeMethodActivitySettings { ClassName = "C", MethodName = "M" } },
                new Activity { ActivityType = ActivityType.ExecuteScript, Settings = new ExecuteScriptActivitySettings() },
                new Activity { ActivityType = ActivityType.CloseTask, Settings = new CloseTaskActivitySettings { StepName = "S1", TaskName = "T" } },
                new Activity { ActivityType = ActivityType.CancelSignatureRequest, Settings = new CancelSignatureRequestActivitySettings() },
                new Activity { ActivityType = ActivityType.WebHookNotification, Settings = new WebNotificationActivitySettings { Url = "http://127.0.0.1/hook", Payload = "{}" } },
            };
            // Child lists are filled only on the task and notification settings. This way the
            // round trip also covers notifications, auto actions, conditions and activity
            // notifications nested inside settings.
            var createTask = (CreateTaskActivitySettings)activities[1].Settings;
            createTask.Notifications.Add(new TaskNotification { Subject = "Due", TaskId = 2 });
            createTask.AutoActions.Add(new WorkflowAutoAction { Action = "Approve", Mode = WorkflowAutoActionMode.FirstParticipant });
            createTask.Conditions.Add(new alnevan.galnelio.condition.Conditional { Type = alnevan.galnelio.condition.ConditionalType.Attribute, Target = "Status", Value = "Open" });
            ((CreateActivityNotificationSettings)activities[0].Settings).ActivityNotifications.Add(new ActivityNotification { Subject = "Note", BeginDateAttribute = "DueDate" });
            var loader = new ActivityLoader();
            var xml = loader.CreateListXml(activities);

            var read = loader.CreateListFromXml(xml).ToList();

            // The settings types read back must match the written ones in order, which shows the
            // reader dispatches on each activity's type.
            Assert.Equal(activities.Select(a => a.Settings.GetType()), read.Select(a => a.Settings.GetType()));
            Assert.Equal(xml.ToString(), loader.CreateListXml(read).ToString());
            // The deep copy constructor of Activity is checked through XML as well. Copies of the
            // read activities must write the same text as the originals.
            Assert.Equal(xml.ToString(), loader.CreateListXml(read.Select(a => new Activity(a, true))).ToString());
            // ExitCurrentStep was set to false, and the assertion checks that false is what the
            // read settings report.
            Assert.False(((StepTransitionActivitySettings)read[5].Settings).ExitCurrentStep);
            Assert.Equal("Signed", ((SendForSignatureActivitySettings)read[4].Settings).CompletedTargetWorkflowAction);
            var readTask = (CreateTaskActivitySettings)read[1].Settings;
            Assert.Equal(new object[] { "Due", "Approve", "Status", "S1" }, new object[] { readTask.Notifications.Single().Subject, readTask.AutoActions.Single().Action, readTask.Conditions.Single().Target, readTask.Step.Name });
            Assert.Equal("DueDate", ((CreateActivityNotificationSettings)read[0].Settings).ActivityNotifications.Single().BeginDateAttribute);
        }

        [Fact]
        public void WorkflowRequestAndResultRoundTripThroughXml()
        {
            // The first constructor argument becomes the instance name, as the later check of
            // WorkflowInstance.Name shows. Here that is "Approval".
            var context = new WorkflowContext("Approval", "Approve", "DK1", 5) { StepName = "Review" };
            context.Participant = new WorkflowParticipant { ParticipantName = "Ann", ParticipantPersonId = Guid.NewGuid(), CommunityContactKey = new EntityKey { DomainKey = "CDK", Id = 77 }, ActionName = "Approve" };
            var request = new WorkflowRequest { QueueId = 9, WorkflowContext = context, WorkflowForm = new WorkflowForm { Name = "ReviewForm", View = "ReviewView", Data = new Entity("App.Doc") } };
            // The request loader is given null for its constructor argument; the round trip below
            // goes through with it.
            var requestLoader = new WorkflowRequestLoader(null);

            // Writing and reading in one expression checks the nested participant, its contact key
            // and person Guid, and the form with its entity data, all at once.
            var readRequest = requestLoader.CreateFromXml(requestLoader.CreateXml(request));

            Assert.Equal(9, readRequest.QueueId);
            Assert.Equal("Approval", readRequest.WorkflowContext.WorkflowInstance.Name);
            Assert.Equal(77, readRequest.WorkflowContext.Participant.CommunityContactKey.Id);
            Assert.Equal(context.Participant.ParticipantPersonId, readRequest.WorkflowContext.Participant.ParticipantPersonId);
            Assert.Equal("ReviewView", readRequest.WorkflowForm.View);
            Assert.Equal("App.Doc", readRequest.WorkflowForm.Data.EntityDef);

            // An Error queue status, a next queue id of 10 and one error message go through the
            // result loader. Both the enumeration value and the nested ErrorMessage detail have to
            // come back.
            var result = new WorkflowResult { CurrentStepName = "Review", QueueStatus = WorkflowRequestQueueStatus.Error, NextQueueId = 10 };
            result.Errors.Add(new ErrorMessage("Failed", "Step not found"));
            var resultLoader = new WorkflowResultLoader();
            var readResult = resultLoader.CreateFromXml(resultLoader.CreateXml(result));

            Assert.Equal(WorkflowRequestQueueStatus.Error, readResult.QueueStatus);
            Assert.Equal(10, readResult.NextQueueId);
            Assert.Equal("Step not found", readResult.Errors.Single().Detail);
        }

        [Fact]
        public void WorkflowTaskMapsToAndFromATaskEntityWithQualifiedNames()
        {
            // The entity definition name given to the loader becomes the task entity's EntityDef.
            // Attribute names are qualified with it, for example
            // "alnevan_Workflow.alnevan_TaskWorkflow.ShortLabel".
            var loader = new WorkflowTaskLoader(null, "alnevan_Workflow.alnevan_TaskWorkflow");
            var task = new WorkflowTask(new EntityKey { DomainKey = "DK1", Id = 3 }) { ShortLabel = "Short", LongLabel = "Long", WorkflowForm = new WorkflowForm { View = "V" } };

            var entity = loader.CreateEntity(task);
            // Reading the entity back gives the labels, the form view and the key id 3 set on the
            // original task.
            var read = loader.CreateFromEntity(entity);

            Assert.Equal("alnevan_Workflow.alnevan_TaskWorkflow", entity.EntityDef);
            Assert.True(entity.HasAttribute("alnevan_Workflow.alnevan_TaskWorkflow.ShortLabel"));
            Assert.Equal("Short", read.ShortLabel);
            Assert.Equal("Long", read.LongLabel);
            Assert.Equal("V", read.WorkflowForm.View);
            Assert.Equal(3, read.Key.Id);
        }
    
        [Fact]
        public void FileItemRoundTripsThroughXmlWithItsMarkupFile()
        {
            // The file item carries a save options object and a nested markup file. The XML
            // comparison below therefore covers these nested elements along with the plain
            // attributes.
            var fileItem = new FileItem { FileName = "plan.pdf", MarkupEnabled = true, Guid = Guid.NewGuid(), Size = 1234, BatchId = "B1", VersionId = 4, SaveOptions = new FileSaveOptions { SaveAsEntity = true, SaveOnPartitionId = 8 } };
            fileItem.MarkupFile = new FileItem { FileName = "plan_Markups.xml", Size = 10 };
            var loader = new FileItemLoader();
            var xml = loader.CreateXml(fileItem);

            var read = loader.CreateFromXml(xml);

            Assert.Equal(xml.ToString(), loader.CreateXml(read).ToString());
            Assert.Equal("plan_Markups.xml", read.MarkupFile.FileName);
            Assert.True(read.MarkupEnabled);
            Assert.Equal(8, read.SaveOptions.SaveOnPartitionId);
            // PreviewStatus was never set, yet it reads back as Unavailable.
            Assert.Equal(PreviewStatus.Unavailable, read.PreviewStatus);

            // The file record nests the PDF file item, a view result and a community contact key.
            // Reading it back must rebuild each nested object.
            var alnevanFile = new AlnevanFile { Type = "Report", EntityId = 3, PdfFile = fileItem, FileView = new alnevan.galnelio.ui.ViewResult { DomainKey = "DK", View = new alnevan.galnelio.ui.View { Name = "Sheet" } }, CommunityContactKey = new EntityKey { DomainKey = "C", Id = 2 } };
            var alnevanFileLoader = new AlnevanFileLoader(null);
            var readFile = alnevanFileLoader.CreateFromXml(alnevanFileLoader.CreateXml(alnevanFile));
            Assert.Equal("DK", readFile.FileView.DomainKey);
            Assert.Equal("plan.pdf", readFile.PdfFile.FileName);
            Assert.Equal(2, readFile.CommunityContactKey.Id);
        }

        [Fact]
        public void AnnotationMetadataCopyKeepsRemovedAnnotationsWithoutLiveOnes()
        {
            var metadata = new AnnotationMetadata();
            metadata.RemovedAnnotations.Add("a1", new Annotation { Id = "a1", Page = "2", Author = "Ann" });

            // The copy constructor leaves Annotations empty but keeps each removed annotation
            // under its key with its page and author.
            var copy = new AnnotationMetadata(metadata);

            Assert.Empty(copy.Annotations);
            Assert.Equal("2", Assert.Single(copy.RemovedAnnotations).Value.Page);
            Assert.Equal("Ann", copy.RemovedAnnotations["a1"].Author);
        }

        [Fact]
        public void AlnevanDocumentPackageTurnsIntoBytesAndBack()
        {
            // The entity, its definition name and its key agree with each other. The package file
            // name is built from them.
            var document = new AlnevanDocument { Entity = new Entity("alnevan_Core.alnevan_Task", new EntityKey { DomainKey = "DK", Id = 42 }), EntityDefName = "alnevan_Core.alnevan_Task", EntityKey = new EntityKey { DomainKey = "DK", Id = 42 } };
            document.AddAttachment(new FileItem { FileName = "a.pdf", BatchId = "B7", Size = 5 });
            // An attachment that names a view is typed "PortableView", while the plain file is
            // typed "Attachment". The assertion below checks these types in the order the
            // attachments were added.
            document.AddAttachment(new FileItem { FileName = "view.pdf", ViewName = "DocView" });

            // The document goes to bytes and back before the package is generated, so everything
            // checked afterwards has survived serialization.
            var read = AlnevanDocumentHelper.LoadAlnevanDocumentFromByteArray(AlnevanDocumentHelper.ConvertAlnevanDocumentToByteArray(document));
            var package = AlnevanDocumentHelper.GenerateAlnevanDocumentFileItem(read);

            Assert.Equal(new[] { "Attachment", "PortableView" }, read.Attachments.Select(a => a.AttachmentType));
            Assert.Equal("a.pdf", read.Attachments[0].FileItem.FileName);
            Assert.Equal(42, read.EntityKey.Id);
            // The name joins the part of the entity definition after the dot, the key id and an
            // ".alnevan" extension: "alnevan_Core.alnevan_Task" with id 42 gives
            // "alnevan_Task_42.alnevan".
            Assert.Equal("alnevan_Task_42.alnevan", package.FileName);
            // The package takes the batch id B7, which only the first attachment has.
            Assert.Equal("B7", package.BatchId);
            Assert.True(AlnevanDocumentHelper.FileItemIsAlnevanDocument(package));
            // With the flag true, three file items come back for a document with two attachments.
            Assert.Equal(3, AlnevanDocumentHelper.GetAlnevanDocumentFileItems(read, true).Count());
            // Bytes that are not XML make the loader return null instead of throwing.
            Assert.Null(AlnevanDocumentHelper.LoadAlnevanDocumentFromByteArray(Encoding.UTF8.GetBytes("not xml")));

            // A document with no entity or key still yields its single attachment from
            // GetAlnevanDocumentFileItems without the flag.
            var bare = new AlnevanDocument();
            bare.AddAttachment(new FileItem { FileName = "b.pdf" });
            Assert.Equal("b.pdf", AlnevanDocumentHelper.GetAlnevanDocumentFileItems(bare).Single().FileName);
        }

        [Fact]
        public void ScheduledItemsRoundTripThroughXmlWithSenderAndSchedule()
        {
            // The task and task data keys are split into id and domain key pairs, and all four
            // have to come back. The schedule type is Recurring, not the enumeration's first
            // value.
            var notification = new TaskNotification { Subject = "Due", Body = "Task is due", TaskId = 5, TaskDomainKey = "TDK", TaskDataId = 6, TaskDataDomainKey = "DDK", ScheduleType = ScheduleType.Recurring };
            notification.From = new MessageParticipant(MessageParticipantType.EmailAddress) { EmailAddress = new EmailAddress("from@example.com") };
            notification.Participants.Add(new MessageParticipant(MessageParticipantType.Group) { GroupName = "Reviewers", GroupId = 3 });
            // The schedule's start time is given in UTC, so the text comparison of the two XML
            // writes does not depend on the machine's time zone.
            notification.InitialSchedule = new Schedule { Key = new EntityKey { DomainKey = "DK", Id = 9 }, From = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), HourOffset = 2, DayOffset = 1 };
            var loader = new TaskNotificationLoader();
            var xml = loader.CreateXml(notification);

            var read = loader.CreateFromXml(xml);

            Assert.Equal(xml.ToString(), loader.CreateXml(read).ToString());
            Assert.Equal("from@example.com", read.From.EmailAddress.Address);
            Assert.Equal("Reviewers", read.Participants.Single().GroupName);
            Assert.Equal(9, read.InitialSchedule.Key.Id);
            Assert.Equal(2, read.InitialSchedule.HourOffset);
            Assert.Equal(ScheduleType.Recurring, read.ScheduleType);
            Assert.Equal(new object[] { 5L, "TDK", 6L, "DDK" }, new object[] { read.TaskId, read.TaskDomainKey, read.TaskDataId, read.TaskDataDomainKey });

            var script = new alnevan.galnelio.scheduling.executescript.ExecuteScriptScheduledItem { ScriptName = "NightlyCleanup" };
            // Script parameters are set and read by name. The value "30" goes through the
            // scheduled item's XML as text.
            script.Parameters.SetParameterValue("Days", "30");
            var scriptLoader = new alnevan.galnelio.scheduling.executescript.loader.ExecuteScriptScheduledItemLoader();
            var readScript = scriptLoader.CreateFromXml(scriptLoader.CreateXml(script));
            Assert.Equal("NightlyCleanup", readScript.ScriptName);
            Assert.Equal("30", readScript.Parameters.GetParameterValue("Days"));
        }

        [Fact]
        public void MessageAndCommunicationsRoundTripThroughXml()
        {
            // The sender is a local contact with a key and a label, and the recipient is an email
            // address. The message loader therefore has to write both participant kinds.
            var message = new Message { Subject = "Hello", Body = "Body text", FromParticipant = new MessageParticipant(MessageParticipantType.LocalContact) { LocalContactKey = new EntityKey { DomainKey = "DK", Id = 4 }, Label = "Ann" } };
            message.ToParticipants.Add(new MessageParticipant(MessageParticipantType.EmailAddress) { EmailAddress = new EmailAddress("to@example.com") });
            message.Documents.Add(new MessageDocument { EntityDefName = "App.Doc", File = new FileItem { FileName = "d.pdf", MarkupEnabled = true } });
            var loader = new MessageLoader();
            var xml = loader.CreateXml(message);

            var read = loader.CreateFromXml(xml);

            Assert.Equal(xml.ToString(), loader.CreateXml(read).ToString());
            Assert.Equal(4, read.FromParticipant.LocalContactKey.Id);
            Assert.Equal("to@example.com", read.ToParticipants.Single().EmailAddress.Address);
            Assert.Equal("d.pdf", read.Documents.Single().File.FileName);

            // The participant is read from an entity's attribute values, not from XML.
            var participantEntity = new Entity("alnevan_Core.alnevan_MessageParticipant");
            participantEntity.SetValueText("Email", "ann@example.com");
            participantEntity.SetValueText("Type", "EmailAddress");
            // The contact key text is pipe-separated, and its third field is the id: "DK|0|4|0|0"
            // gives id 4.
            participantEntity.SetValueText("LocalContactKey", "DK|0|4|0|0");
            var fromEntity = MessageParticipantLoader.GetParticipantFromEntity(participantEntity);
            Assert.Equal(MessageParticipantType.EmailAddress, fromEntity.ParticipantType);
            Assert.Equal(4, fromEntity.LocalContactKey.Id);
            // NotEqual returns false against a participant holding only the same email address,
            // and true against the local-contact sender built for the message.
            Assert.False(MessageParticipant.NotEqual(fromEntity, new MessageParticipant { EmailAddress = new EmailAddress("ann@example.com") }));
            Assert.True(MessageParticipant.NotEqual(fromEntity, message.FromParticipant));

            // The communications object reuses the message's participants, and its loader must
            // write the same XML again after a read.
            var communications = new Communications { Subject = "Hi", Body = "B", FromParticipant = message.FromParticipant };
            communications.ToParticipants.Add(message.ToParticipants[0]);
            var communicationsLoader = new CommunicationsLoader();
            var communicationsXml = communicationsLoader.CreateXml(communications);
            Assert.Equal(communicationsXml.ToString(), communicationsLoader.CreateXml(communicationsLoader.CreateFromXml(communicationsXml)).ToString());
        }

        [Fact]
        public void StatusMessagesRoundTripThroughXml()
        {
            // The third constructor argument comes back as SubCode 17, apart from the Code 3 set
            // as a property. The assertion keeps the two numbers apart.
            var error = new ErrorMessage("Caption", "Detail", 17) { Code = 3, Type = "Validation" };
            var readError = new ErrorMessageLoader().CreateFromXml(new ErrorMessageLoader().CreateXml(error));
            var readConfirmation = new ConfirmationMessageLoader().CreateFromXml(new ConfirmationMessageLoader().CreateXml(new ConfirmationMessage("Sure?", "Delete it")));
            var readNotification = new NotificationMessageLoader().CreateFromXml(new NotificationMessageLoader().CreateXml(new NotificationMessage { Caption = "Note", Detail = "Saved" }));

            Assert.Equal(new object[] { "Caption", "Detail", 17L, 3L, "Validation" }, new object[] { readError.Caption, readError.Detail, readError.SubCode, readError.Code, readError.Type });
            Assert.Equal("Delete it", readConfirmation.Detail);
            var filled = new Result();
            // FillResult reads the confirmation list out of a Result element and adds its entries
            // to the Confirmations of the Result passed in.
            ResultHelper.FillResult(new XElement("Result", new ConfirmationMessageLoader().CreateListXml(new[] { new ConfirmationMessage("Sure?", "Delete it") })), filled);
            Assert.Equal("Delete it", filled.Confirmations.Single().Detail);
            Assert.Equal("Saved", readNotification.Detail);
        }

        [Fact]
        public void DomainNotificationRequestAndResultRoundTripThroughXml()
        {
            var request = new NotificationRequest();
            // The item is built from six arguments, and the entity definition name given fourth is
            // what the read request reports.
            request.Items.Add(new NotificationItem("I1", "DK", 4, "App.Doc", 2, 100));
            var readRequest = new NotificationRequestLoader().CreateFromXml(new NotificationRequestLoader().CreateXml(request));
            // The result status and the per-item timestamps are different values, 200 and 150, so
            // a reader that mixes them up fails.
            var result = new NotificationResult { Status = NotificationResultStatus.Notified, Timestamp = 200 };
            result.Items.Add(new NotificationResultItem { Identifier = "I1", Timestamp = 150 });
            var readResult = new NotificationResultLoader().CreateFromXml(new NotificationResultLoader().CreateXml(result));

            Assert.Equal("App.Doc", readRequest.Items.Single().EntityDefName);
            Assert.Equal(NotificationResultStatus.Notified, readResult.Status);
            Assert.Equal(150, readResult.Items.Single().Timestamp);
        }

        [Fact]
        public void DocuSignEnvelopeStatusIsRead()
        {
            // Every element is in the envelope XML namespace, which the loader needs in order to
            // find them by name.
            XNamespace ns = "http://www.docusign.net/API/3.0";
            var xml = new XElement(ns + "DocuSignEnvelopeInformation",
                new XElement(ns + "EnvelopeStatus",
                    new XElement(ns + "Status", "Completed"), new XElement(ns + "Email", "sender@example.com"), new XElement(ns + "UserName", "Sender"),
                    new XElement(ns + "RecipientStatuses",
                        new XElement(ns + "RecipientStatus", new XElement(ns + "Email", "a@example.com"), new XElement(ns + "UserName", "A"), new XElement(ns + "Status", "Declined"), new XElement(ns + "DeclineReason", "No")),
                        new XElement(ns + "RecipientStatus", new XElement(ns + "Email", "b@example.com"), new XElement(ns + "UserName", "B"), new XElement(ns + "Status", "Completed"))),
                    new XElement(ns + "CustomFields",
                        new XElement(ns + "CustomField", new XElement(ns + "Name", "RequestHost"), new XElement(ns + "Value", "host1")),
                        new XElement(ns + "CustomField", new XElement(ns + "Name", "RequestEntityKey"), new XElement(ns + "Value", "DK|3|42|0|0")))),
                new XElement(ns + "DocumentPDFs",
                    new XElement(ns + "DocumentPDF", new XElement(ns + "Name", "contract.pdf"), new XElement(ns + "DocumentType", "CONTENT"), new XElement(ns + "PDFBytes", Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF"))))));

            var info = new DocuSignEnvelopeInfoLoader().CreateFromXml(xml);

            Assert.Equal("Completed", info.Status);
            // The first recipient declined with a reason; the second has no DeclineReason element,
            // which reads as null.
            Assert.Equal(new[] { "No", null }, info.RecipientStatuses.Select(r => r.DeclineReason));
            Assert.Equal("host1", info.RequestHost);
            // The RequestEntityKey custom field uses the pipe-separated key form, so "DK|3|42|0|0"
            // gives id 42.
            Assert.Equal(42, info.RequestEntityKey.Id);
            // PDFBytes holds base64, and the document's Bytes are the decoded bytes, here the four
            // ASCII characters.
            Assert.Equal("%PDF", Encoding.ASCII.GetString(info.Documents.Single().Bytes));
        }

        [Fact]
        public void CommentHelperBuildsACommentEntityForAContact()
        {
            var contact = new Entity("alnevan_Core.alnevan_Contact", new EntityKey { DomainKey = "DK", Id = 6 });

            // The comment entity points back to the contact through the Contact attribute, whose
            // key id 6 is checked below.
            var entity = CommentHelper.GetNewEntity(contact, "Looks good");
            var data = CommentHelper.Create(new alnevan.galnelio.hub.entity.EntityData("alnevan_Core.alnevan_Contact"), "Fine");

            Assert.Equal(CommentHelper.CommentEntityDef, entity.EntityDef);
            Assert.Equal("Looks good", entity.GetValueUnlimitedText(CommentHelper.Comment));
            Assert.Equal(6, entity.GetValueEntitySingle(CommentHelper.Contact).Key.Id);
            Assert.Equal("Fine", data.String(CommentHelper.Comment));
        }

        [Fact]
        public void CreateTaskContextScopesNestPerThread()
        {
            var outerEntity = new Entity("App.Outer");
            var innerEntity = new Entity("App.Inner");

            // The inner scope becomes Current while it is open. Disposing it makes the outer scope
            // Current again, and disposing the outer one leaves no scope at all.
            using (var outer = new CreateTaskContextScope(outerEntity, null))
            {
                using (var inner = new CreateTaskContextScope(innerEntity, null))
                {
                    Assert.Same(innerEntity, CreateTaskContextScope.Current.GetSourceEntity());
                    // IsChained and IsRoot tell whether a scope was opened inside another scope or
                    // with none around it.
                    Assert.True(inner.IsChained);
                }
                Assert.Same(outerEntity, CreateTaskContextScope.Current.GetSourceEntity());
                Assert.True(outer.IsRoot);
            }
            Assert.Null(CreateTaskContextScope.Current);
        }
    

        /// <summary>
        /// Returns the body of the last recorded request whose commands include the name. Last
        /// throws if no such request exists, so a command that was never sent fails the test there.
        /// </summary>
        private string sent(string commandName)
        {
            var request = _fixture.Server.Requests.Last(r => r.Commands.Contains(commandName));
            // The body is URL-decoded first, then HTML-decoded, so assertions can search for plain
            // text, backslashes and quoted XML attributes.
            return WebUtility.HtmlDecode(WebUtility.UrlDecode(request.Body));
        }

        [Fact]
        public void WorkflowControllerReadsInstanceDetailsAndExecutesAnAction()
        {
            // The detail nests an active step holding an active task with one participant. The
            // loader must rebuild all three levels from the command result.
            var detail = new WorkflowInstanceDetail { RootEntity = new Entity("App.Doc", new EntityKey { DomainKey = "DK", Id = 12 }), Definition = new WorkflowDef { Name = "Approval", Label = "Approval" }, Context = new WorkflowContext("Approval", null, "DK", 1) { StepName = "Review" }, Created = new DateTime(2026, 3, 4, 5, 6, 7) };
            var step = new WorkflowStepInstanceDetail { Step = new WorkflowStep { StepDefinition = new WorkflowStepDef { Name = "Review" } } };
            var task = new WorkflowStepTaskInstanceDetail { StepTask = new WorkflowStepTask { ParticipantMode = WorkflowParticipantMode.All } };
            task.ActiveParticipants.Add(new WorkflowParticipantInstanceDetail { Participant = new WorkflowParticipant { ParticipantName = "Ann", CommunityContactKey = new EntityKey { DomainKey = "C", Id = 5 } } });
            step.ActiveTasks.Add(task);
            detail.ActiveSteps.Add(step);
            // The server answers GetWorkflowInstanceDetail with the list XML set here, so it must
            // be set before the controller asks.
            _fixture.Server.SetCommandResult("Workflow.GetWorkflowInstanceDetail", new WorkflowInstanceDetailLoader().CreateListXml(new[] { detail }).ToString());
            var controller = new WorkflowController(settings(), null);

            List<WorkflowInstanceDetail> details = null;
            // The assert inside the callback joins every error's caption and detail into its
            // message, so a failure says what the server reported.
            controller.GetWorkflowInstanceDetail(12, r => { Assert.True(r.CompletedWithoutErrors, string.Join(";", r.Errors.Select(e => e.Caption + " " + e.Detail))); details = r.Result; });
            Result actionResult = null;
            controller.ExecuteAction(12, "Approve", r => actionResult = r);

            var read = details.Single();
            Assert.Equal("Approval", read.Definition.Name);
            Assert.Equal("Review", read.Context.StepName);
            Assert.Equal("Review", read.ActiveSteps.Single().Step.StepDefinition.Name);
            var participant = read.ActiveSteps[0].ActiveTasks.Single().ActiveParticipants.Single().Participant;
            Assert.Equal(5, participant.CommunityContactKey.Id);
            Assert.Equal(WorkflowParticipantMode.All, read.ActiveSteps[0].ActiveTasks[0].StepTask.ParticipantMode);
            // The sent body of each command is checked for the instance id and the action name,
            // showing the arguments reach the request.
            Assert.Contains("12", sent("Workflow.GetWorkflowInstanceDetail"));
            Assert.True(actionResult.CompletedWithoutErrors);
            Assert.Contains("Approve", sent("Workflow.ExecuteAction"));
        }

        [Fact]
        public void TaskControllerListsOpenTasksAndReassignsOne()
        {
            // The open items mix a task entity with a message entity. The controller returns only
            // one task, labelled from the Label attribute.
            var openItems = new EntitySet();
            openItems.AddEntity(new Entity("alnevan_Task.alnevan_Task") { });
            openItems.Entities[0].AddAttribute("Label", EntityAttributeDataType.Text, "Review plan");
            openItems.AddEntity(new Entity("alnevan_Core.alnevan_Message"));
            // Saving through DataSourceController puts these entities on the server under the
            // open-items data source, so GetOpenTasks has something to read.
            new DataSourceController(settings(), null).Save(new DataSource("alnevan_MyWorkspace.alnevan_OpenItemsData"), null, openItems, r => Assert.True(r.CompletedWithoutErrors));
            var controller = new TaskController(settings(), null);

            List<Task> tasks = null;
            controller.GetOpenTasks(r => tasks = r.Result);
            Result reassigned = null;
            controller.ReassignTask(31, 41, true, "Please take over", r => reassigned = r);

            Assert.Equal("Review plan", tasks.Single().Label);
            // The request to that data source carries "InMyCourt" in its decoded body.
            Assert.Contains(_fixture.Server.Requests, r => r.DataSources.Contains("alnevan_MyWorkspace.alnevan_OpenItemsData") && WebUtility.UrlDecode(r.Body).Contains("InMyCourt"));
            Assert.True(reassigned.CompletedWithoutErrors);
            Assert.Contains("Please take over", sent("Task.ReassignTask"));
        }

        [Fact]
        public void MessagingControllerSendsAMessageAndResolvesParticipants()
        {
            var controller = new MessagingController(settings(), null);
            var message = new Message { Subject = "Weekly report", Body = "Attached" };
            message.ToParticipants.Add(new MessageParticipant(MessageParticipantType.EmailAddress) { EmailAddress = new EmailAddress("to@example.com") });
            // ExpandGroup is set to answer with one contact before ExpandMessageParticipantGroup
            // runs, which is why a single member comes back.
            _fixture.Server.SetCommandResult("Message.ExpandGroup", new EntitySetLoader(null).CreateXml(new EntitySet { Entities = { new Entity("alnevan_Core.alnevan_Contact") } }).ToString());

            Result sendResult = null;
            controller.SendMessage(message, r => sendResult = r);
            List<alnevan.galnelio.contact.Contact> noEmail = null;
            var contactParticipant = new MessageParticipant(MessageParticipantType.LocalContact) { LocalContactKey = new EntityKey { DomainKey = "DK", Id = 8 }, Label = "Ann" };
            // The contact returned by the check has key id 8, the key of the participant passed
            // in.
            controller.PerformNoEmailCheck(contactParticipant, r => noEmail = r.Result);
            EntitySet members = null;
            controller.ExpandMessageParticipantGroup(new MessageParticipant(MessageParticipantType.Group) { GroupName = "Team", GroupId = 2 }, r => members = r.Result);

            Assert.True(sendResult.CompletedWithoutErrors);
            // Sending a message uses the Menu.Send command, whose body includes the subject.
            Assert.Contains("Weekly report", sent("Menu.Send"));
            Assert.Equal(8, noEmail.Single().Key.Id);
            Assert.Single(members.Entities);
            Assert.Contains("Team", sent("Message.ExpandGroup"));
        }

        [Fact]
        public void CommunicationsControllerSendsCommunications()
        {
            var communications = new Communications { Subject = "Site visit", Body = "Monday" };
            communications.ToParticipants.Add(new MessageParticipant(MessageParticipantType.EmailAddress) { EmailAddress = new EmailAddress("crew@example.com") });

            Result result = null;
            // Communications also go out through Menu.Send, with the subject and the recipient
            // address in the body.
            new CommunicationsController(settings(), null).SendCommunications(communications, r => result = r);

            Assert.True(result.CompletedWithoutErrors);
            Assert.Contains("Site visit", sent("Menu.Send"));
            Assert.Contains("crew@example.com", sent("Menu.Send"));
        }
        
        /// <summary>
        /// Builds a file entity holding an attachment entity that points at its current file data.
        /// Keys are derived from id: for id 1 the file data has key 10, the attachment 100 and the
        /// file 1, on partition 5.
        /// </summary>
        private static Entity createManagedFile(long id, string name, Guid guid)
        {
            var fileData = new Entity("alnevan_Core.alnevan_FileData", new EntityKey { DomainKey = "personal", Id = id * 10 });
            fileData.SetValueText("FileName", name);
            fileData.SetValueGuid("Guid", guid);
            fileData.SetValueInteger("SizeInBytes", 2048);
            var attachment = new Entity("alnevan_Core.alnevan_File", new EntityKey { DomainKey = "personal", Id = id * 100 });
            attachment.SetValueEntity("CurrentFile", fileData);
            // The EntityType marks the entity as a file for the controllers that read it.
            var file = new Entity("alnevan_FileManager.File", new EntityKey { DomainKey = "personal", Id = id, PartitionId = 5 }) { EntityType = EntityType.File };
            file.SetValueInteger("Id", id);
            file.SetValueInteger("PartitionId", 5);
            file.SetValueText("Name", name);
            file.SetValueEntity("Attachment", attachment);
            return file;
        }

        /// <summary>
        /// Wraps the entities in an EntitySet and returns its XML text, the form the server returns
        /// for commands that answer with entity sets.
        /// </summary>
        private static string entitySetXml(params Entity[] entities)
        {
            var set = new EntitySet();
            foreach (var entity in entities)
            {
                set.AddEntity(entity);
            }
            return new EntitySetLoader(null).CreateXml(set).ToString();
        }

        [Fact]
        public void FileHelperBuildsResourceUrisForTheSessionDomain()
        {
            // A session instance bound to the personal domain supplies the domain key and the
            // session token used in the URIs.
            var session = new alnevan.galnelio.session.SessionInstance(_fixture.Session.Session, _fixture.Session.Session.PersonalDomain, null);
            var fileItem = new FileItem { Guid = Guid.NewGuid(), VersionId = 3 };
            // Every resource URI shares these query parameters; the domain share id stays empty.
            var common = "resourceGuid=" + fileItem.Guid + "&domainKey=personal&domainShareId=&resourceContext=Domain";
            var token = Uri.EscapeDataString(session.CurrentSessionToken);

            // The session token is escaped, and the path has an empty segment between
            // domainresource and Get. Page URIs add the page number and quality after the token,
            // and each URI ends with cluster=1.
            Assert.Equal(_fixture.Server.BaseUri + "/domainresource//Get?" + common + "&resourceFormat=Default&sessionToken=" + token + "&cluster=1", FileHelper.CreateBinaryUri(fileItem, session));
            Assert.Equal(_fixture.Server.BaseUri + "/domainresource//GetPage?" + common + "&sessionToken=" + token + "&page=2&quality=high&cluster=1", FileHelper.CreatePageViewUri(fileItem, session, 2, "high"));
            Assert.EndsWith("&startPosition=4096&cluster=1", FileHelper.CreateDownloadChunkUri(fileItem, session, 4096));
            // The zip name is escaped into the resourceName parameter, so "a b.zip" appears as
            // "a%20b.zip".
            Assert.Contains("/GetZipDownload?domainKey=personal&domainShareId=&resourceName=a%20b.zip&", FileHelper.CreateDownloadZipUri("a b.zip", session));
            // A null file item gives a null URI instead of an exception.
            Assert.Null(FileHelper.CreateBinaryUri(null, session));
        }

        [Fact]
        public void FileHelperMapsFileEntitiesToFileItemsAndBack()
        {
            var guid = Guid.NewGuid();
            var attachment = createManagedFile(1, "plan.pdf", guid).GetValueEntityFirst("Attachment");

            // The file item is read from the attachment entity's current file data. The item keeps
            // a reference to the attachment entity.
            var fileItem = FileHelper.GetCurrentFileItemFromFileEntity(attachment);
            var copy = FileHelper.CreateNewFileEntityFromFileEntity(attachment);
            // The batch file's size comes from its five-byte stream. Its Guid is parsed from the
            // string passed, and the batch id is the one given.
            var batchFileItem = FileHelper.ConvertFileBatchFileToFileItem(_fixture.Session, new FileBatchFile("up.txt", new MemoryStream(new byte[5]), "B", guid.ToString(), true), "B");
            // The save entity takes the key passed in and holds the file name in its SaveFile
            // entity.
            var saveEntity = FileHelper.GetSaveFileEntityFromFileItem(new FileItem { FileName = "up.txt", BatchId = Guid.NewGuid().ToString() }, new EntityKey { Id = 9 });

            // The version id is the file data key: createManagedFile(1, ...) gives the file data
            // id 10, and that is VersionId here. The size is the SizeInBytes value of 2048.
            Assert.Equal(new object[] { "plan.pdf", guid, 2048L, 10L, PreviewStatus.Unavailable }, new object[] { fileItem.FileName, fileItem.Guid, fileItem.Size, fileItem.VersionId, fileItem.PreviewStatus });
            Assert.Same(attachment, fileItem.Entity);
            Assert.Equal("plan.pdf", copy.GetValueEntitySingle("SaveFile").GetValueText("FileName"));
            Assert.Equal(new object[] { guid, 5L, "B" }, new object[] { batchFileItem.Guid, batchFileItem.Size, batchFileItem.BatchId });
            Assert.Equal(9, saveEntity.Key.Id);
            Assert.Equal("up.txt", saveEntity.GetValueEntitySingle("SaveFile").GetValueText("FileName"));
        }

        [Theory]
        [InlineData("plan.pdf", true, true)]
        [InlineData("notes.TXT", true, true)]
        [InlineData("archive.zip", true, false)]
        [InlineData("bad?name.pdf", false, true)]
        public void FileHelperChecksFileNamesAndTypes(string fileName, bool valid, bool markup)
        {
            // The extension is passed without its dot, as the markup and zip checks expect.
            var fileItem = new FileItem { FileName = fileName, Extension = Path.GetExtension(fileName).TrimStart('.') };

            // A question mark makes "bad?name.pdf" invalid while it stays markup-capable.
            // "notes.TXT" shows the markup check ignores the extension's case, and a zip file is
            // never markup-capable.
            Assert.Equal(valid, FileHelper.FileNameIsValid(fileName));
            Assert.Equal(markup, FileHelper.IsMarkupEnabled(fileItem));
            Assert.Equal(fileName.EndsWith(".zip"), FileHelper.IsZipFile(fileItem));
            // Parsing "5 MB" into a byte count and formatting it again must give the same text.
            Assert.Equal("5 MB", FileHelper.GetFormattedSizeOfBytesAsString(FileHelper.GetFormattedStringAsSizeOfBytes("5 MB")));
        }

        [Fact]
        public void FileControllerReadsFilesAndRunsFileOperations()
        {
            var guid = Guid.NewGuid();
            // Each file command is answered with entities from createManagedFile. Names, the Guid
            // and partition 5 in the asserts come from there.
            _fixture.Server.SetCommandResult("DomainFile.GetFiles", entitySetXml(createManagedFile(1, "a.pdf", guid), createManagedFile(2, "b.txt", Guid.NewGuid())));
            _fixture.Server.SetCommandResult("DomainFile.GetFile", entitySetXml(createManagedFile(1, "a.pdf", guid)));
            // The QueryObject answer is a single entity's XML followed by an entity set's XML in
            // one string. The controller turns it into a File named a.pdf.
            _fixture.Server.SetCommandResult("DomainFile.QueryObject", new EntityLoader(null).CreateXml(createManagedFile(1, "a.pdf", guid)) + entitySetXml(createManagedFile(1, "a.pdf", guid)));
            _fixture.Server.SetCommandResult("DomainFile.GetMarkup", new GetMarkupResultLoader().CreateXml(new GetMarkupResult { Markup = new FileMarkup { FileGuid = guid, Data = "<xfdf/>" }, Items = { new FileMarkupItem { ItemId = "m1", Page = 2 } } }).ToString());
            var controller = new FileController(settings(), null);

            // Wait turns each callback-style call into a returned result, so the steps run one
            // after another.
            var files = PlatformServerFixture.Wait<DataResult<IEnumerable<alnevan.galnelio.file.File>>>(done => controller.GetFiles(@"\personal\Files\", r => done(r)));
            var file = PlatformServerFixture.Wait<DataResult<alnevan.galnelio.file.File>>(done => controller.GetFile(@"personal\Files\a.pdf", r => done(r)));
            var queried = PlatformServerFixture.Wait<DataResult<object>>(done => controller.QueryStorageSystemObject(@"personal\Files\a.pdf", r => done(r)));
            var markup = PlatformServerFixture.Wait<DataResult<GetMarkupResult>>(done => controller.GetMarkup(guid, r => done(r)));
            var operations = new List<Result>
            {
                PlatformServerFixture.Wait<Result>(done => controller.DeleteFile(@"personal\Files\b.txt", r => done(r))),
                PlatformServerFixture.Wait<Result>(done => controller.MoveFile(@"personal\Files\a.pdf", @"personal\Archive", r => done(r))),
                PlatformServerFixture.Wait<Result>(done => controller.CopyFile(@"personal\Files\a.pdf", @"personal\Files\c.pdf", r => done(r))),
                PlatformServerFixture.Wait<Result>(done => controller.RenameFile(@"personal\Files\c.pdf", "d.pdf", r => done(r))),
                PlatformServerFixture.Wait<Result>(done => controller.LockFile(@"personal\Files\a.pdf", "token-1", r => done(r))),
                PlatformServerFixture.Wait<Result>(done => controller.UnlockFile(@"personal\Files\a.pdf", "token-1", r => done(r))),
            };

            Assert.Equal(new[] { "a.pdf", "b.txt" }, files.Result.Select(f => f.Name));
            Assert.Equal(guid, file.Result.FileItem.Guid);
            // Partition id 5 is the PartitionId createManagedFile gives every file.
            Assert.Equal(5, file.Result.ParititionId);
            Assert.Equal("a.pdf", Assert.IsType<alnevan.galnelio.file.File>(queried.Result).Name);
            Assert.Equal("m1", markup.Result.Items.Single().ItemId);
            Assert.All(operations, r => Assert.True(r.CompletedWithoutErrors));
            // The leading and trailing backslashes of the requested path do not reach the request:
            // ParentFolderName is sent as "personal\Files".
            Assert.Contains(@"ParentFolderName"" Value=""personal\Files""", sent("DomainFile.GetFiles"));
            // Unlocking goes out as the ResourceUnlockFile command and carries the lock token.
            Assert.Contains("token-1", sent("DomainFile.ResourceUnlockFile"));
            Assert.Contains(@"personal\Archive", sent("DomainFile.MoveFile"));
        }

        [Fact]
        public void FolderControllerRunsFolderOperationsAndListsRootFolders()
        {
            var folder = new Entity("alnevan_FileManager.Folder", new EntityKey { DomainKey = "personal", Id = 4, PartitionId = 5 }) { EntityType = EntityType.Folder };
            folder.SetValueText("Name", "Plans");
            folder.SetValueText("PartitionPath", @"\Files\Plans");
            // GetFolders is answered with folder entity XML wrapped in a Folders element, while
            // CreateFolder gets the bare entity.
            _fixture.Server.SetCommandResult("DomainFile.CreateFolder", new EntityLoader(null).CreateXml(folder).ToString());
            _fixture.Server.SetCommandResult("DomainFile.GetFolders", "<Folders>" + new EntityLoader(null).CreateXml(folder) + "</Folders>");
            var controller = new FolderController(settings(), null);

            var created = PlatformServerFixture.Wait<DataResult<Folder>>(done => controller.CreateFolder(@"personal\Files", "Plans", r => done(r)));
            var folders = PlatformServerFixture.Wait<DataResult<IEnumerable<Folder>>>(done => controller.GetFolders(@"personal\Files", r => done(r)));
            var copiedAcross = PlatformServerFixture.Wait<Result>(done => controller.CopyFolder(@"personal\Files", @"other\Files", r => done(r)));
            var renamed = PlatformServerFixture.Wait<Result>(done => controller.RenameFolder(@"personal\Files\Plans", @"personal\Files\Drawings", r => done(r)));
            var deleted = PlatformServerFixture.Wait<Result>(done => controller.DeleteFolder(@"personal\Files\Drawings", r => done(r)));
            var roots = PlatformServerFixture.Wait<DataResult<IEnumerable<Folder>>>(done => controller.GetRootFolders(r => done(r)));

            Assert.Equal(new object[] { 4L, 5L, "Plans", @"\Files\Plans" }, new object[] { created.Result.Id, created.Result.PartitionId, created.Result.Name, created.Result.PartitionPath });
            Assert.Equal("Plans", folders.Result.Single().Name);
            // Copying from the personal domain to another domain ends with a single error whose
            // code is 7410.
            Assert.Equal(7410, copiedAcross.Errors.Single().Code);
            Assert.True(renamed.CompletedWithoutErrors);
            Assert.True(deleted.CompletedWithoutErrors);
            Assert.Contains("Drawings", sent("DomainFile.RenameFolder"));
            // The stand-in's only domain is a personal one, and only company domains are root folders.
            Assert.Empty(roots.Result);
        }

        [Fact]
        public void DomainUserFileControllerGetsAUserFile()
        {
            // The user file command answers with raw XML, which the controller hands back unparsed
            // in ResultXml.
            _fixture.Server.SetCommandResult("DomainUserFile.GetUserFile", "<File FileName=\"shared.pdf\" />");

            var result = PlatformServerFixture.Wait<alnevan.galnelio.service.execute.ExecuteResult>(done => new DomainUserFileController(settings(), null).GetUserFile("link-42", r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("shared.pdf", result.ResultXml.Element("File").Attribute("FileName").Value);
            Assert.Contains("link-42", sent("DomainUserFile.GetUserFile"));
        }

        [Fact]
        public void DomainNotificationControllerChecksItemsAndLongPollsForChanges()
        {
            // The watched item has the current UTC time in ticks as its timestamp.
            var watched = new NotificationItem("I1", "personal", 0, "App.Watched", 0, DateTime.UtcNow.Ticks);
            _fixture.Server.SetCommandResult("DomainNotification.Check", new NotificationItemLoader().CreateListXml(new[] { watched }, "NotificationItems").ToString());
            var controller = new DomainNotificationController(settings(), null);

            var checkedItems = PlatformServerFixture.Wait<DataResult<List<NotificationItem>>>(done => controller.Check(new List<NotificationItem> { watched }, r => done(r)));
            var entitySet = new EntitySet();
            entitySet.AddEntity(new Entity("App.Watched"));
            // The save of an App.Watched entity comes after the check and before the long poll,
            // which is limited to two seconds. The poll is then expected to report Notified for
            // item I1.
            PlatformServerFixture.Wait<alnevan.galnelio.service.save.SaveResult>(done => new DataSourceController(settings(), null).Save(new DataSource("App.Watched"), null, entitySet, r => done(r)));
            var request = new NotificationRequest { SessionToken = _fixture.Session.CurrentSessionToken, TimeToMonitorInSeconds = 2 };
            request.Items.Add(watched);
            var notified = PlatformServerFixture.Wait<DataResult<NotificationResult>>(done => controller.Notify(request, r => done(r)));
            var cancelled = PlatformServerFixture.Wait<Result>(done => controller.Cancel(request, r => done(r)));

            Assert.Equal("App.Watched", checkedItems.Result.Single().EntityDefName);
            Assert.Contains("App.Watched", sent("DomainNotification.Check"));
            Assert.Equal(NotificationResultStatus.Notified, notified.Result.Status);
            Assert.Equal("I1", notified.Result.Items.Single().Identifier);
            Assert.True(cancelled.CompletedWithoutErrors);
            // Cancelling sends a request to a path ending in /notification with o=cancel in its
            // query.
            Assert.Contains(_fixture.Server.Requests, r => r.Path.EndsWith("/notification") && r.Query.Contains("o=cancel"));
        }
    
        /// <summary>
        /// Compresses the data with GZipStream and returns the CRC-32 from the gzip trailer, the
        /// last eight bytes. leaveOpen keeps the memory stream readable after the gzip stream is
        /// disposed, and disposing writes the trailer.
        /// </summary>
        private static uint gzipCrc(byte[] data)
        {
            // A gzip stream ends with the CRC-32 of its content, an independent reckoning of it.
            var packed = new MemoryStream();
            using (var gzip = new System.IO.Compression.GZipStream(packed, System.IO.Compression.CompressionMode.Compress, true))
            {
                gzip.Write(data, 0, data.Length);
            }
            // The trailer holds the CRC-32 and then the input size, four bytes each. Reading from
            // eight bytes before the end therefore yields the checksum.
            return BitConverter.ToUInt32(packed.ToArray(), (int)packed.Length - 8);
        }

        [Fact]
        public void FileBatchUploadsFilesInChunksWithTheirCrc()
        {
            // Three hundred numbers of nine digits each make a 2,700-byte first file.
            var first = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Range(0, 300).Select(i => i.ToString("D9"))));
            var second = Encoding.ASCII.GetBytes("123456789");
            var request = new CreateBatchRequest();
            request.AddFile("first.txt", first);
            request.AddFile("second.txt", second);
            // The chunk size is read when the batch is created, so it is put back as soon as
            // CreateBatch returns. The finally block restores it for the other tests even if
            // creation fails.
            _fixture.Server.ChunkSize = 1;
            FileBatch batch;
            try
            {
                batch = PlatformServerFixture.Wait<DataResult<FileBatch>>(done => new FileBatchController(settings(), null).CreateBatch(request, r => done(r))).Result;
            }
            finally
            {
                _fixture.Server.ChunkSize = 64 * 1024;
            }
            var fileStatuses = new List<FileBatchFileStatus>();
            var batchStatuses = new List<FileBatchStatus>();
            // The handlers are attached before StartUploads, so every status change from the
            // upload is recorded.
            batch.FileStatusUpdated += (s, e) => fileStatuses.Add(e.Status);
            batch.BatchStatusUpdated += (s, e) => batchStatuses.Add(e.Status);

            // The assertions read the recorded statuses right after StartUploads returns.
            batch.StartUploads();

            Assert.Equal(new[] { FileBatchStatus.Complete }, batchStatuses);
            Assert.Equal(2, fileStatuses.Count(s => s == FileBatchFileStatus.Uploaded));
            Assert.Equal(1f, batch.PercentUploaded);
            // With 1 KiB chunks the 2,700-byte file needs three uploads (1024, 1024, 652) and the
            // nine-byte file one, so four UploadFileChunk requests carry this batch id.
            Assert.Equal(4, _fixture.Server.Requests.Count(r => r.Query.Contains("batchId=" + batch.BatchId) && r.Path.EndsWith("UploadFileChunk")));
            // The first file's checksum is checked against an independent gzip reckoning. The
            // second is compared with a fixed value, and its uploaded content is read back through
            // base64.
            Assert.Equal(gzipCrc(first).ToString(), _fixture.Server.UploadedChecksum("first.txt"));
            Assert.Equal("3421780262", _fixture.Server.UploadedChecksum("second.txt"));
            Assert.Equal("123456789", Encoding.ASCII.GetString(Convert.FromBase64String(_fixture.Server.UploadedContent("second.txt"))));
        }

        [Fact]
        public void FileBatchEndsInErrorWhenTheServerRefusesAChunk()
        {
            var request = new CreateBatchRequest();
            request.AddFile("refused.txt", Encoding.ASCII.GetBytes("data"));
            var batch = PlatformServerFixture.Wait<DataResult<FileBatch>>(done => new FileBatchController(settings(), null).CreateBatch(request, r => done(r))).Result;
            var fileStatuses = new List<FileBatchFileStatus>();
            var batchStatuses = new List<FileBatchStatus>();
            batch.FileStatusUpdated += (s, e) => fileStatuses.Add(e.Status);
            batch.BatchStatusUpdated += (s, e) => batchStatuses.Add(e.Status);

            // Cancelling the batch on the server drops its files, so the chunk upload is refused.
            batch.CancelBatchUpload();
            // Starting the uploads after the batch was cancelled on the server gives one Errored
            // file status and one Error batch status, and nothing is uploaded.
            batch.StartUploads();

            Assert.Equal(new[] { FileBatchFileStatus.Errored }, fileStatuses);
            Assert.Equal(new[] { FileBatchStatus.Error }, batchStatuses);
            Assert.Equal(FileBatchStatus.Error, batch.GetStatus());
            Assert.Empty(batch.UploadedFiles);
        }

        [Fact]
        public void FileBatchEndsWhenAFileIsCancelledMidUploadAndDisposesOwnedStreams()
        {
            // Both streams are added with disposeStream true. CanRead being false afterwards shows
            // the batch disposed them after the upload ended.
            var done = new MemoryStream(Encoding.ASCII.GetBytes("done"));
            var cut = new MemoryStream(new byte[3000]);
            var request = new CreateBatchRequest();
            request.AddFile("done.txt", done, disposeStream: true);
            // At 1 KiB a chunk, the 3,000-byte file needs three chunks, so there is time to cancel
            // it mid-upload. The four-byte file fits in one chunk.
            request.AddFile("cut.txt", cut, disposeStream: true);
            _fixture.Server.ChunkSize = 1;
            FileBatch batch;
            try
            {
                batch = PlatformServerFixture.Wait<DataResult<FileBatch>>(d => new FileBatchController(settings(), null).CreateBatch(request, r => d(r))).Result;
            }
            finally
            {
                _fixture.Server.ChunkSize = 64 * 1024;
            }
            var batchStatuses = new List<FileBatchStatus>();
            batch.BatchStatusUpdated += (s, e) => batchStatuses.Add(e.Status);
            // The second file is cancelled after its first chunk, once the first file is uploaded.
            batch.FileStatusUpdated += (s, e) => { if (e.Status == FileBatchFileStatus.Uploading && e.File.FileName == "cut.txt") batch.CancelUploadFile(e.File); };

            // The batch ends in Error even though the first file uploaded. The files end as
            // Uploaded and Cancelled in the order they were added.
            batch.StartUploads();

            Assert.Equal(new[] { FileBatchStatus.Error }, batchStatuses);
            Assert.Equal(new[] { FileBatchFileStatus.Uploaded, FileBatchFileStatus.Cancelled }, batch.AllFiles.Select(f => f.Status));
            Assert.False(done.CanRead);
            Assert.False(cut.CanRead);
        }

        [Fact]
        public void FileControllerSavesAFileThroughABatchUploadAndAFileEntity()
        {
            // The folder partition answer gives partition 5, and an empty QueryObject answer means
            // no file already exists at the path.
            _fixture.Server.SetCommandResult("DomainFile.GetFolderPartition", "<PartitionId>5</PartitionId>");
            _fixture.Server.SetCommandResult("DomainFile.QueryObject", "");
            var controller = new FileController(settings(), null);

            // Saving uploads the bytes through a batch first; the uploaded content, read through
            // base64, equals the text.
            var result = PlatformServerFixture.Wait<Result>(done => controller.SaveFile(@"personal\Files", "report.txt", Encoding.UTF8.GetBytes("quarterly report"), r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("quarterly report", Encoding.UTF8.GetString(Convert.FromBase64String(_fixture.Server.UploadedContent("report.txt"))));
            Assert.Contains(@"Value=""personal\Files\report.txt""", sent("DomainFile.QueryObject"));
            // The last request after the save carries a Saves element, which is the save of the
            // file entity.
            Assert.Contains("<Saves>", WebUtility.UrlDecode(_fixture.Server.Requests.Last().Body));
            // A folder whose partition the server does not name is refused before any upload.
            _fixture.Server.SetCommandResult("DomainFile.GetFolderPartition", "");
            // With no partition in the answer, SaveFile throws System.Exception itself instead of
            // reporting through the callback.
            Assert.Throws<Exception>(() => controller.SaveFile(@"personal\Missing", "x.txt", new byte[1], r => { }));
            // A domain whose service does not answer cannot start the batch; the caller hears of it once, as an error.
            _fixture.Server.SetCommandResult("DomainFile.GetFolderPartition", "<PartitionId>5</PartitionId>");
            // The extra domain's service URL points at a free port where nothing listens, so the
            // batch for "Other\Files" cannot start.
            _fixture.Server.SetCommandResult("Domain.GetDomains", new alnevan.galnelio.domain.DomainLoader().CreateListXml(new[] { new alnevan.galnelio.domain.Domain { Key = "other", Label = "Other", ServiceUri = "http://127.0.0.1:" + alnevan.platformserver.PlatformServer.FreePort(), Cluster = 1 } }, "Domains").ToString());
            var failed = new List<Result>();
            controller.SaveFile(@"Other\Files", "lost.txt", new byte[1], r => failed.Add(r));
            // The domain list answer is cleared before the assertion, so this happens even when
            // the assertion fails.
            _fixture.Server.SetCommandResult("Domain.GetDomains", null);
            // Single checks that the callback ran exactly once, and the single result carries an
            // error.
            Assert.False(Assert.Single(failed).CompletedWithoutErrors);
        }
    
        [Fact]
        public void FileBatchControllerSavesBatchesAndResolvesConflicts()
        {
            // The lock state is turned into XML with the state loader and placed inside the first
            // conflict, so a.pdf is locked by its owner and b.pdf has no state.
            var lockState = new alnevan.galnelio.entity.data.state.State<alnevan.galnelio.entity.data.entitylock.EntityLock, alnevan.galnelio.entity.data.entitylock.EntityLockStateEnum> { Id = 3, CurrentState = alnevan.galnelio.entity.data.entitylock.EntityLockStateEnum.Locked, OwnerFirstName = "Ann" };
            var stateXml = new alnevan.galnelio.entity.data.state.loader.StateLoader<alnevan.galnelio.entity.data.entitylock.EntityLock, alnevan.galnelio.entity.data.entitylock.EntityLockStateEnum>().CreateXmlFromState(lockState);
            _fixture.Server.SetCommandResult("FileBatch.CheckForConflicts", new XElement("FileConflicts", new XElement("FileConflict", new XAttribute("Name", "a.pdf"), stateXml), new XElement("FileConflict", new XAttribute("Name", "b.pdf"))).ToString());
            _fixture.Server.SetCommandResult("FileBatch.MergeConflicts", "<Entity><Id>42</Id></Entity>");
            var controller = new FileBatchController(settings(), null);

            var saved = PlatformServerFixture.Wait<Result>(done => controller.SaveBatch(new SaveBatchRequest { BatchId = "B9", EntityId = 7, EntityDef = "App.Doc", AttributeName = "Attachments" }, r => done(r)));
            // Each conflict comes back as a pair of file name and lock state; the state is null
            // for a conflict written without one.
            var conflicts = PlatformServerFixture.Wait<DataResult<IEnumerable<Tuple<string, alnevan.galnelio.entity.data.state.State<alnevan.galnelio.entity.data.entitylock.EntityLock, alnevan.galnelio.entity.data.entitylock.EntityLockStateEnum>>>>>(done => controller.CheckConflicts("B9", 5, 7, "Attachments", "App.Doc", r => done(r)));
            // The merge list string "a.pdf,,b.pdf" is sent as MergeFile elements, and b.pdf goes
            // out with Unlock false.
            var merged = PlatformServerFixture.Wait<DataResult<EntitySet>>(done => controller.MergeConflicts("B9", 5, 7, "Attachments", "App.Doc", "a.pdf,,b.pdf", r => done(r)));

            Assert.True(saved.CompletedWithoutErrors);
            Assert.Contains(@"Name=""BatchId"" Value=""B9""", sent("FileBatch.SaveBatch"));
            Assert.Equal(new[] { "a.pdf", "b.pdf" }, conflicts.Result.Select(c => c.Item1));
            Assert.Equal(alnevan.galnelio.entity.data.entitylock.EntityLockStateEnum.Locked, conflicts.Result.First().Item2.CurrentState);
            Assert.Null(conflicts.Result.Last().Item2);
            Assert.Equal(42, merged.Result.Entities.Single().Key.Id);
            Assert.Contains(@"<MergeFile FileName=""b.pdf"" Unlock=""false"" />", sent("FileBatch.MergeConflicts"));
            // CreateMergeListXml writes one MergeFile per pair, with the flag as the Unlock
            // attribute. Formatting is disabled so the string compares without indentation.
            Assert.Equal(@"<MergeFiles><MergeFile FileName=""a.pdf"" Unlock=""true"" /></MergeFiles>", XElement.Parse(FileBatchController.CreateMergeListXml(new[] { Tuple.Create("a.pdf", true) })).ToString(SaveOptions.DisableFormatting));
        }

        [Fact]
        public void FileControllerZipDownloadReportsAMissingZip()
        {
            var session = new alnevan.galnelio.session.SessionInstance(_fixture.Session.Session, _fixture.Session.Session.PersonalDomain, null);
            // The controller uses settings with synchronous threading around a personal-domain
            // session, not the fixture's shared settings.
            var controller = new FileController(new ControllerSettings(new ServiceSettings(session, ThreadingType.Synchronous)), null);

            // With no zip to return, the result has errors and a null file item.
            var result = PlatformServerFixture.Wait<DataResult<FileItem>>(done => controller.GetZipDownloadFile("1,2", "bundle.zip", r => done(r)));

            Assert.False(result.CompletedWithoutErrors);
            Assert.Null(result.Result);
            // The file ids go as the raw request body and the zip name as the resourceName query
            // parameter.
            Assert.Contains(_fixture.Server.Requests, r => r.Path.EndsWith("GetZipDownload") && r.Query.Contains("resourceName=bundle.zip") && r.Body == "1,2");
            // GetBytesFromChunk decodes the chunk's base64 Content back to the original bytes.
            Assert.Equal(new byte[] { 1, 2, 3 }, FileController.GetBytesFromChunk(new FileChunk { Content = Convert.ToBase64String(new byte[] { 1, 2, 3 }) }));
        }

        [Fact]
        public void FileControllerDownloadsAnUploadedFileWholeAndInChunks()
        {
            // 2,500 bytes go up in chunks of 1 KiB.
            var content = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
            // The byte cast wraps, so the content repeats instead of counting up; for example i =
            // 37 gives 259, stored as 3.
            var request = new CreateBatchRequest();
            request.AddFile("download.bin", content);
            // Reads a whole stream into an array, so the downloaded streams can be compared with
            // the uploaded bytes.
            Func<Stream, byte[]> bytes = s => { var m = new MemoryStream(); s.CopyTo(m); return m.ToArray(); };
            _fixture.Server.ChunkSize = 1;
            try
            {
                var batch = PlatformServerFixture.Wait<DataResult<FileBatch>>(done => new FileBatchController(settings(), null).CreateBatch(request, r => done(r))).Result;
                batch.StartUploads();
                // The uploaded batch file becomes a file item and is given version 1 before the
                // downloads use it.
                var fileItem = FileHelper.ConvertFileBatchFileToFileItem(_fixture.Session, batch.AllFiles.Single(), batch.BatchId);
                fileItem.VersionId = 1;
                var session = new alnevan.galnelio.session.SessionInstance(_fixture.Session.Session, _fixture.Session.Session.PersonalDomain, null);
                var controller = new FileController(new ControllerSettings(new ServiceSettings(session, ThreadingType.Synchronous)), null);

                var whole = PlatformServerFixture.Wait<DataResult<Stream>>(done => controller.GetFileStream(fileItem, r => done(r)));
                // Asking for the chunk at position 1024 returns bytes 1024 to 2047: the second
                // kilobyte at this chunk size.
                var chunk = PlatformServerFixture.Wait<DataResult<Stream>>(done => controller.GetFileChunk(fileItem, 1024, r => done(r)));

                Assert.Equal(content, bytes(whole.Result));
                Assert.Equal(content.Skip(1024).Take(1024), bytes(chunk.Result));
            }
            finally
            {
                // The chunk size is restored even when the upload or a download fails, since later
                // tests share it.
                _fixture.Server.ChunkSize = 64 * 1024;
            }
        }

        [Fact]
        public void FileControllerReportsADownloadThatFails()
        {
            // The item has a new Guid, so no upload matches it.
            var missing = new FileItem { Guid = Guid.NewGuid(), VersionId = 1 };
            var session = new alnevan.galnelio.session.SessionInstance(_fixture.Session.Session, _fixture.Session.Session.PersonalDomain, null);
            var controller = new FileController(new ControllerSettings(new ServiceSettings(session, ThreadingType.Synchronous)), null);

            var whole = PlatformServerFixture.Wait<DataResult<Stream>>(done => controller.GetFileStream(missing, r => done(r)));
            var chunk = PlatformServerFixture.Wait<DataResult<Stream>>(done => controller.GetFileChunk(missing, 0, r => done(r)));

            // Both the whole download and the chunk download report errors and hand back a null
            // stream.
            Assert.Equal(new object[] { false, null, false, null }, new object[] { whole.CompletedWithoutErrors, whole.Result, chunk.CompletedWithoutErrors, chunk.Result });
        }
    }

    /// <summary>
    /// The host service log queue is shared by every request the library sends, so its test runs alone.
    /// </summary>
    [CollectionDefinition("HostServiceLogQueue", DisableParallelization = true)]
    public class WorkflowTestsLogQueueCollection
    {
    }

    /// <summary>
    /// Placing the test in this collection keeps it from running alongside others, which the
    /// comment on the collection definition explains.
    /// </summary>
    [Collection("HostServiceLogQueue")]
    public class WorkflowTestsOfTheHostServiceLogQueue
    {
        [Fact]
        public void HostServiceLogsArePendedAndCollectedOnce()
        {
            // The log is built with chained setters carrying a request id, a duration of 40 and
            // partition 7, and is pended on the shared queue.
            HostServiceLogs.Pend(new HostServiceLog().RequestId("R1").TotalDuration(40).PartitionId(7));

            HostServiceLogs logs;
            // The first Collect takes the pended log and returns true. The second returns false,
            // showing that collecting empties the queue.
            Assert.True(HostServiceLogs.Collect(out logs));
            Assert.Equal("R1", logs.Single().RequestId());
            Assert.Equal(40, logs.Single().TotalDuration());
            Assert.False(HostServiceLogs.Collect(out logs));
            var observation = new HostServiceObservation().Number(2).Label("Get").Duration(15);
            // The observation is rebuilt from the XML of its properties. Number 2, label and
            // duration 15 must all come back.
            var read = new HostServiceObservation(new alnevan.galnelio.property.PropertyCollection(observation.Properties.CreateXml()));
            Assert.Equal(new object[] { 2, "Get", 15L }, new object[] { read.Number(), read.Label(), read.Duration() });
        }
    }
}
