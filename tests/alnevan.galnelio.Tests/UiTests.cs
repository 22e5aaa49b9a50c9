/*
 * Tests for the UI layer's XML loaders, copy constructors, formatters and link and image helpers,
 * plus controllers that call a platform server. In the first class, most tests build an object
 * from XML or code, write it with CreateXml, read it back with CreateFromXml, and assert that the
 * values survive the trip. Formatting tests pin the thread culture and restore it afterwards. The
 * second class shares one PlatformServerFixture across its tests. Each test there registers a
 * result text per command name with SetCommandResult, runs a callback-based controller call
 * through PlatformServerFixture.Wait, and then decodes the posted request with sent to check the
 * parameters the controller put on the wire.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Net;
using alnevan.galnelio.account.preferences;
using alnevan.galnelio.common;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.font;
using alnevan.galnelio.partition;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.loader;
using alnevan.galnelio.sorting;
using alnevan.galnelio.apptour;
using alnevan.galnelio.apptour.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.formatter;
using alnevan.galnelio.image;
using alnevan.galnelio.navigation;
using alnevan.galnelio.navigation.loader;
using alnevan.galnelio.portableview;
using alnevan.galnelio.portableview.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.stamp;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.ui.behavior;
using alnevan.galnelio.ui.loader;
using Xunit;
using UiAction = alnevan.galnelio.ui.action.Action;

namespace alnevan.galnelio.Tests
{
    /// <summary>
    /// Offline tests: nothing here touches the server fixture, so each test only exercises loaders,
    /// constructors and helpers in memory.
    /// </summary>
    public class UiTests
    {
        private static XElement reload<T>(Func<XElement, T> read, Func<T, XElement> write, string xml, out T result)
        {
            result = read(XElement.Parse(xml));
            return write(result);
        }

        [Fact]
        public void ViewLoader_RoundTripsViewWithControlsMenusAndDataSource()
        {
            // The source XML fills nested controls, validations, actions, titles, style with font,
            // data source, menus and reuse mode, so one round trip covers every child collection
            // the view loader handles.
            const string xml =
                @"<View Name='Main' AppName='App' Label='Main view' Type='Dynamic' Title='Hello' IsWindow='false' IsMovable='false'>
                    <Controls>
                      <Control Name='Grid' Type='DataGrid' DataSource='Items'>
                        <Controls><Control Name='Child' Type='TextBox' /></Controls>
                        <Validations><Validation Name='Req' Type='Required' Length='5' /></Validations>
                      </Control>
                    </Controls>
                    <Actions><Action Name='Go' Operation='Save' TargetType='View' /></Actions>
                    <Titles><Title Text='T1' /></Titles>
                    <Style Foreground='Red'><Font Name='Arial' Size='10.5' IsBold='true' /></Style>
                    <DataSourceName Name='Items' />
                    <ViewMenus><ViewMenu Name='Top'><Menu Name='TopMenu' /></ViewMenu></ViewMenus>
                    <Reuse Mode='Always' />
                  </View>";
            var loader = new ViewLoader();
            View view = loader.CreateFromXml(XElement.Parse(xml));
            // The second read parses what the loader itself wrote, not the source text, so an
            // assertion fails if CreateXml leaves out anything CreateFromXml needs.
            View back = loader.CreateFromXml(loader.CreateXml(view));

            Assert.Equal("Main", back.Id.Name);
            Assert.Equal("Main view", back.Id.Label);
            Assert.Equal("Hello", back.Title);
            Assert.False(back.IsWindow);
            Assert.False(back.IsMovable);
            // IsResizable is absent from the source XML, so this checks that its default of true
            // survives being written and read again.
            Assert.True(back.IsResizable);
            Assert.Equal("Grid", back.Controls.Single().Id.Name);
            Assert.Equal("Child", back.Controls.Single().Controls.Single().Id.Name);
            // The Length attribute is text '5' in XML and must come back as the integer 5 on the
            // nested control's only validation.
            Assert.Equal(5, back.Controls.Single().Validations.Single().Length);
            Assert.Equal(Operation.Save, back.Actions.Single().Operation);
            Assert.Equal("T1", back.Titles.Single().Text);
            Assert.Equal("Red", back.Style.Foreground);
            Assert.Equal(10.5, back.Style.Font.Size);
            Assert.True(back.Style.Font.IsBold);
            Assert.Equal("Items", back.DataSource.Name);
            Assert.Equal("TopMenu", back.ViewMenus.Single().Menu.Name);
            Assert.Equal(ReuseMode.Always, back.Reuse.Mode);
        }

        [Fact]
        public void ViewCollectionLoader_RoundTripsViews()
        {
            var loader = new ViewCollectionLoader();
            ViewCollection views = loader.CreateFromXml(XElement.Parse(
                "<Views><View Name='A' /><View Name='B' /></Views>"));
            // The collection is copied through the ViewCollection constructor before writing, so
            // the copy must also keep the order A then B.
            ViewCollection back = loader.CreateFromXml(loader.CreateXml(new ViewCollection(views)));
            Assert.Equal(new[] { "A", "B" }, back.Select(v => v.Name));
        }

        [Fact]
        public void ViewResultLoader_RoundTripsCurrenciesLookupListsAndHubStep()
        {
            // The result is built in code, not parsed, so the writer runs first and the reader
            // must rebuild each field from its output.
            var available = new alnevan.galnelio.currency.CurrencyDefinitionCollection();
            available.Add(new alnevan.galnelio.currency.CurrencyDefinition().Code("EUR"));
            var result = new ViewResult
            {
                View = new View { Name = "V" },
                DomainKey = "dk",
                DomainProfileKey = new alnevan.galnelio.domain.DomainProfileKey("dk.profile"),
                ProjectCurrency = new alnevan.galnelio.currency.CurrencyDefinition().Code("USD").Precision(2),
                AvailableCurrencies = available,
                IsReadonly = true,
                DataSourceAutoNumbers = new System.Collections.Generic.List<alnevan.galnelio.data.DataSourceSelectAutoNumber>(),
                HubViewResult = new HubViewResult
                {
                    Step = new alnevan.galnelio.hub.step.StepEvent().Action("Approve").ShowTask(true),
                    HubInfo = new alnevan.galnelio.hub.HubInfo { Definition = "<HubInfo Name='Approvals' />" },
                    EntityDatas = new alnevan.galnelio.hub.entity.EntityData[0]
                }
            };
            result.LookupLists.Add(new alnevan.galnelio.entity.data.lookup.LookupList { Name = "Colors", Label = "Colours" });
            result.DataSources.Add(new alnevan.galnelio.data.DataSource("App.Orders"));

            var loader = new ViewResultLoader();
            ViewResult back = loader.CreateFromXml(loader.CreateXml(result));

            Assert.Equal("V", back.View.Name);
            Assert.Equal("dk.profile", back.DomainProfileKey.ToString());
            Assert.Equal("USD", back.ProjectCurrency.Code());
            Assert.Equal("EUR", back.AvailableCurrencies.Single().Code());
            // DomainCurrency is never set, so after the trip it must still be null, not an empty
            // definition.
            Assert.Null(back.DomainCurrency);
            Assert.True(back.IsReadonly);
            // IsTask is left at its default, so false must come back.
            Assert.False(back.IsTask);
            Assert.Equal("Colours", back.LookupLists.Single().Label);
            Assert.Equal("App.Orders", back.DataSources.Single().Name);
            Assert.Empty(back.DataSourceAutoNumbers);
            Assert.Equal("Approve", back.HubViewResult.Step.Action());
            Assert.True(back.HubViewResult.Step.ShowTask());
            // HubInfo.Definition holds XML as a plain string inside the result; parsing it after
            // the trip checks that it was kept intact as text.
            Assert.Equal("Approvals", XElement.Parse(back.HubViewResult.HubInfo.Definition).Attribute("Name").Value);
            // ListInfo was never set on the hub result and must still be null.
            Assert.Null(back.HubViewResult.ListInfo);
        }

        /// <summary>
        /// Each row is one settings element and the concrete type it must produce. The rows show
        /// that the element name picks the type, for example TreeViewSettings gives
        /// TreeViewControlSettings.
        /// </summary>
        [Theory]
        [InlineData("<TextBoxSettings CloakCharacters='True' InputType='Numeric' />", typeof(TextBoxSettings))]
        [InlineData("<TagBoxSettings AllowUnresolved='true' FilterParameter='F' LabelAttributeName='L' ValueAttribute='V' />", typeof(TagBoxSettings))]
        [InlineData("<StepPanelSettings><CancelAction Name='C' Operation='Cancel' /></StepPanelSettings>", typeof(StepPanelSettings))]
        [InlineData("<StepPanelItemSettings AllowNext='False'><NavigationMenuItems><MenuItem Name='N' /></NavigationMenuItems></StepPanelItemSettings>", typeof(StepPanelItemSettings))]
        [InlineData("<TreeViewSettings ItemCountDataSourceField='C' ItemIdAttribute='Id' />", typeof(TreeViewControlSettings))]
        [InlineData("<TreeListViewSettings ItemCountDataSourceField='C'><Columns><Column Label='L' Value='V' Width='20' FieldDataType='Text'><ColumnValues><ColumnValue Value='x' /></ColumnValues></Column></Columns></TreeListViewSettings>", typeof(TreeListViewControlSettings))]
        [InlineData("<WrapPanelSettings ItemWidth='40' ItemHeight='30' />", typeof(WrapPanelControlSettings))]
        [InlineData("<VideoPreviewSettings PreviewType='Thumbnail' />", typeof(VideoPreviewSettings))]
        [InlineData("<ActionFlyoutSettings PersistenceEnabled='true' PersistenceName='P' />", typeof(ActionFlyoutControlSettings))]
        [InlineData("<StampSettings ShowText='true' />", typeof(StampSettings))]
        public void ControlSettingsLoader_RoundTripsAndCopiesEachSettingsType(string xml, Type type)
        {
            var loader = new ControlSettingsLoader();
            ControlSettings settings = loader.CreateFromXml(XElement.Parse(xml));
            // The loader returns the base ControlSettings, so the runtime type is what proves the
            // right subclass was chosen.
            Assert.IsType(type, settings);

            XElement written = loader.CreateXml(settings);
            // ControlSettingsHelper.Copy must keep the subclass and every value, shown by its
            // written XML matching the original's text exactly.
            ControlSettings copy = ControlSettingsHelper.Copy(settings);
            Assert.IsType(type, copy);
            Assert.Equal(written.ToString(), loader.CreateXml(copy).ToString());
            // Reading the written XML and writing again must give the same text, so a second round
            // trip adds or loses nothing.
            Assert.Equal(written.ToString(), loader.CreateXml(loader.CreateFromXml(written)).ToString());
            // Every attribute in the input must appear in the output. Values are compared ignoring
            // case because inputs such as CloakCharacters='True' may be written back with
            // different casing; a missing attribute yields null and fails.
            foreach (XAttribute attribute in XElement.Parse(xml).Attributes())
            {
                Assert.Equal(attribute.Value, written.Attribute(attribute.Name)?.Value, StringComparer.OrdinalIgnoreCase);
            }
        }

        [Fact]
        public void ControlLoader_RoundTripsControlWithSettingsBehaviorsAndHeader()
        {
            // The Control.Behaviors child holds one element per behavior; Set and Clear are
            // expected to map to SetBehavior and ClearBehavior.
            const string xml =
                @"<Control Name='List' Type='DataList' IsTabStop='True' TabIndex='3'>
                    <Header Name='Head' Type='Label' />
                    <Settings><DataListSettings /></Settings>
                    <Control.Behaviors><Set /><Clear /></Control.Behaviors>
                  </Control>";
            var loader = new ControlLoader();
            Control control = loader.CreateFromXml(XElement.Parse(xml));
            // The control is copied through its copy constructor before writing, so the copy has
            // to carry header, settings and behaviors as well.
            Control back = loader.CreateFromXml(loader.CreateXml(new Control(control)));

            Assert.Equal("List", back.Id.Name);
            Assert.Equal(3, back.TabIndex);
            Assert.Equal("Head", back.Header.Id.Name);
            Assert.IsType<DataListSettings>(back.Settings);
            // Assert.Collection also checks order, so behaviors must keep document order: Set
            // first, then Clear.
            Assert.Collection(back.Behaviors, b => Assert.IsType<SetBehavior>(b), b => Assert.IsType<ClearBehavior>(b));

            // Only the inner control has a Header. After a full trip the outer must have none, so
            // a child's header must never be read as its parent's.
            Control outer = loader.CreateFromXml(loader.CreateXml(loader.CreateFromXml(XElement.Parse(
                "<Control Name='Outer'><Controls><Control Name='Inner'><Header Name='InnerHead' /></Control></Controls></Control>"))));
            Assert.Null(outer.Header);
            Assert.Equal("InnerHead", outer.Controls.Single().Header.Id.Name);
        }

        [Fact]
        public void UiLoadersAndPortableViewCopies_KeepOrderSizesMenusAndNames()
        {
            var controlLoader = new ControlLoader();
            Control control = controlLoader.CreateFromXml(XElement.Parse(
                "<Control Name='List'><SelectActions><SelectAction Name='S1' /><SelectAction Name='S2' /></SelectActions></Control>"));
            // SelectActions is a list, and the trip must keep S1 before S2.
            Assert.Equal(new[] { "S1", "S2" }, controlLoader.CreateFromXml(controlLoader.CreateXml(control)).SelectActions.Select(a => a.Name));

            var settingsLoader = new ControlSettingsLoader();
            // Only ItemWidth is set, with a fractional 40.5, to check that decimals survive the
            // attribute text.
            var wrap = (WrapPanelControlSettings)settingsLoader.CreateFromXml(settingsLoader.CreateXml(new WrapPanelControlSettings { ItemWidth = 40.5 }));
            Assert.Equal(40.5, wrap.ItemWidth);
            // ItemHeight was never set, and it must come back as NaN rather than zero.
            Assert.True(double.IsNaN(wrap.ItemHeight));

            var viewLoader = new ViewLoader();
            View view = viewLoader.CreateFromXml(XElement.Parse("<View Name='Main'><ViewMenus><ViewMenu Name='x' /></ViewMenus></View>"));
            // A ViewMenu with no inner Menu element must still keep its own Name.
            Assert.Equal("x", viewLoader.CreateFromXml(viewLoader.CreateXml(view)).ViewMenus.Single().Name);

            // These copy constructors are checked directly, without loaders. FindItem is called
            // with the template name first and the portable view name second, matching the item
            // built just above.
            Assert.Equal("Lines", new PortableViewTemplatePart(new PortableViewTemplatePart { Name = "Lines" }).Name);
            var entitySettings = new PortableViewEntitySettings(new PortableViewEntitySettings { PortableViewName = "Report", TemplateName = "Invoice" }, false);
            Assert.Equal(("Report", "Invoice"), (entitySettings.PortableViewName, entitySettings.TemplateName));
            var configuration = new PortableViewTemplateConfiguration();
            configuration.Items.Add(new PortableViewTemplateConfigurationItem { TemplateName = "Invoice", PortableViewName = "Report" });
            Assert.NotNull(new PortableViewTemplateConfiguration(configuration, false).FindItem("Invoice", "Report"));
        }

        [Fact]
        public void ActionControlSettingsLoader_KeepsValidateOnSubmitOff()
        {
            var loader = new ActionControlSettingsLoader();
            // The only value set is false. A reader that fell back to true when the attribute was
            // missing would fail here.
            Assert.False(loader.CreateFromXml(loader.CreateXml(new ActionControlSettings { ValidateOnSubmit = false })).ValidateOnSubmit);
        }

        [Fact]
        public void BehaviorCollection_RejectsUnknownBehavior()
        {
            var properties = new PropertyCollection(XElement.Parse("<Control.Behaviors><Toggle /></Control.Behaviors>"), string.Empty);
            Assert.ThrowsAny<Exception>(() => new BehaviorCollection(properties).ToList());
        }

        [Fact]
        public void ActionLoader_RoundTripsInlineAndReferencedActions()
        {
            var parent = new XElement("Control");
            var loader = new ActionLoader();
            // Three shapes go into one parent: a reference-only action, an inline action with
            // operation and target, and one carrying only a host script. Each goes under a
            // different element name.
            loader.CreateInParentXml(parent, new UiAction { Ref = "Shared.Save" }, "Action");
            loader.CreateInParentXml(parent, new UiAction { Name = "Open", Operation = Operation.Open, TargetType = TargetType.View, Target = "V" }, "SelectAction");
            loader.CreateInParentXml(parent, new UiAction { HostScript = new alnevan.galnelio.script.ScriptSettings { Script = "Check" } }, "PreAction");

            // A reference-only action is written as an attribute on the parent, named by the
            // element name passed in, not as a child element.
            Assert.Equal("Shared.Save", (string)parent.Attribute("Action"));
            Assert.Equal("Shared.Save", loader.CreateFromParentXml(parent, "Action").Ref);
            Assert.Equal("Check", loader.CreateFromParentXml(parent, "PreAction").HostScript.Script);
            // The inline SelectAction must return its operation and target unchanged, next to the
            // referenced and script actions in the same parent.
            UiAction inline = loader.CreateFromParentXml(parent, "SelectAction");
            Assert.Equal(Operation.Open, inline.Operation);
            Assert.Equal("V", inline.Target);
        }

        [Fact]
        public void PortableViewLoader_RoundTripsViewWithLogoOptions()
        {
            const string xml =
                @"<PortableView Name='Report' Label='R' AppName='App' DefaultTemplate='T' Disabled='true'>
                    <LogoOptions><LogoOption Name='L1' Type='Company' /></LogoOptions>
                  </PortableView>";
            var loader = new PortableViewLoader();
            PortableView view = loader.CreateFromXml(XElement.Parse(xml));
            // The view is copied with the two-argument constructor before writing, so the copy
            // must keep DefaultTemplate, Disabled and the LogoOptions list.
            PortableView back = loader.CreateFromXml(loader.CreateXml(new PortableView(view, true)));
            Assert.Equal("Report", back.Name);
            Assert.Equal("T", back.DefaultTemplate);
            Assert.True(back.Disabled);
            Assert.Equal("L1", back.LogoOptions.Single().Name);
        }

        [Fact]
        public void PortableViewTemplateCollections_RoundTripThroughResolvedLoaders()
        {
            // The same generic AppResourceCollectionLoader is used for two resource types,
            // templates and template parts, each read from its own collection element.
            var templateLoader = new alnevan.galnelio.appresource.AppResourceCollectionLoader<PortableViewTemplate>();
            var templates = templateLoader.CreateFromXml(XElement.Parse(
                @"<PortableViewTemplates><PortableViewTemplate Name='Invoice' Label='Invoice' TemplateType='Word' PortableViewName='Report' AppName='App'>
                    <TemplateData FileName='invoice.docx' /></PortableViewTemplate></PortableViewTemplates>"));
            PortableViewTemplate template = templateLoader.CreateFromXml(templateLoader.CreateXml(templates)).Single();
            // The read template is copied again, so label, view name, app name and the nested
            // TemplateData file name must all pass through both the loader and the copy.
            var copy = new PortableViewTemplate(template, false);
            Assert.Equal("Invoice", copy.Label);
            Assert.Equal("Report", copy.PortableViewName);
            Assert.Equal("App", copy.AppName);
            Assert.Equal("invoice.docx", copy.TemplateData.FileName);

            var partLoader = new alnevan.galnelio.appresource.AppResourceCollectionLoader<PortableViewTemplatePart>();
            var parts = partLoader.CreateFromXml(XElement.Parse(
                "<PortableViewTemplateParts><PortableViewTemplatePart Name='Lines' PartType='List' AppName='App' /></PortableViewTemplateParts>"));
            PortableViewTemplatePart part = partLoader.CreateFromXml(partLoader.CreateXml(parts)).Single();
            // PartType is written as text 'List' and must parse back to the enum value.
            Assert.Equal(TemplatePartType.List, part.PartType);
            Assert.Equal("Lines", part.Name);
        }

        [Fact]
        public void PortableViewConfigurationLoaders_RoundTripItemsAndTokens()
        {
            var configuration = new PortableViewConfiguration { AppName = "App", PartitionId = 5 };
            // The item is built from a PortableView. After the trip, the view's DefaultTemplate
            // and Disabled show up on the item as DefaultTemplateName and Disabled.
            configuration.Items.Add(new PortableViewConfigurationItem(new PortableView { Name = "Report", Label = "R", DefaultTemplate = "T", Disabled = true }));
            var configurationLoader = new PortableViewConfigurationLoader();
            PortableViewConfiguration back = configurationLoader.CreateFromXml(configurationLoader.CreateXml(configuration));
            PortableViewConfigurationItem item = back.FindItemByPortableViewName("Report");
            // PartitionId is set on the configuration, not on any item, and must survive on the
            // configuration itself.
            Assert.Equal(5, back.PartitionId);
            Assert.Equal("T", item.DefaultTemplateName);
            Assert.True(item.Disabled);
            Assert.Equal("R", item.PortableView.Label);

            var templateConfiguration = new PortableViewTemplateConfiguration { AppName = "App" };
            // Selected is set on the item after construction, so it has to be written separately
            // from the template's own fields.
            templateConfiguration.Items.Add(new PortableViewTemplateConfigurationItem(new PortableViewTemplate { Name = "Invoice", PortableViewName = "Report" }) { Selected = true });
            var templateConfigurationLoader = new PortableViewTemplateConfigurationLoader();
            var templateBack = templateConfigurationLoader.CreateFromXml(templateConfigurationLoader.CreateXml(templateConfiguration));
            Assert.True(templateBack.FindItem("Invoice", "Report").Selected);

            var token = new PortableViewEntityAttributeToken { Path = "Customer.Name", EntityDefName = "App.Customer", DataType = EntityAttributeDataType.Text, Level = 2 };
            var tokenLoader = new PortableViewEntityAttributeTokenLoader();
            // The loader's output is wrapped in the token copy constructor, so the entity
            // definition, data type and level must pass through both steps.
            var tokenBack = new PortableViewEntityAttributeToken(tokenLoader.CreateFromXml(tokenLoader.CreateXml(token)));
            Assert.Equal("App.Customer", tokenBack.EntityDefName);
            Assert.Equal(EntityAttributeDataType.Text, tokenBack.DataType);
            Assert.Equal(2, tokenBack.Level);
        }

        [Fact]
        public void NavigationLoaders_RoundTripLinkAndPathResults()
        {
            var linkLoader = new NavigationLinkResultLoader();
            NavigationLinkResult link = linkLoader.CreateFromXml(XElement.Parse(
                "<NavigationLinkResult DomainKey='D' EntityId='255' Link='abzFF' />"));
            // The link result is copied before writing, and the copy must keep both Link and the
            // numeric EntityId.
            NavigationLinkResult linkBack = linkLoader.CreateFromXml(linkLoader.CreateXml(new NavigationLinkResult(link)));
            Assert.Equal("abzFF", linkBack.Link);
            Assert.Equal(255, linkBack.EntityId);
            // The cast shows NavigationLinkResult can be used as a NavigationLinkRequest with the
            // same Link value.
            Assert.Equal("abzFF", ((NavigationLinkRequest)linkBack).Link);

            var pathLoader = new NavigationPathResultLoader();
            NavigationPathResult path = pathLoader.CreateFromXml(XElement.Parse(
                "<NavigationPathResult EntityDef='Task' AppPartitionId='7' SubPartitionPath='a/b' />"));
            // AppPartitionId comes in as attribute text '7' and must come back as the number 7
            // after the trip.
            NavigationPathResult pathBack = pathLoader.CreateFromXml(pathLoader.CreateXml(path));
            Assert.Equal("Task", pathBack.EntityDef);
            Assert.Equal(7, pathBack.AppPartitionId);
            Assert.Equal("a/b", pathBack.SubPartitionPath);
        }

        [Fact]
        public void TopicLoader_RoundTripsTopicWithSections()
        {
            var loader = new TopicLoader();
            Topic topic = loader.CreateFromXml(XElement.Parse(
                "<Topic Name='Start' Label='Getting started'><Sections><Section Name='S1' Label='One' VideoLink='v' /></Sections></Topic>"));
            // The nested Sections list must survive, including each section's VideoLink.
            Topic back = loader.CreateFromXml(loader.CreateXml(topic));
            Assert.Equal("Getting started", back.Label);
            Assert.Equal("v", back.Sections.Single().VideoLink);
        }

        /// <summary>
        /// The rows show a link made of the domain code, the letter z, then the id in upper-case
        /// hex. For example, 255 with 'ab' gives abzFF, 0 gives a single 0, and -1 gives sixteen F
        /// digits, its 64-bit two's-complement form.
        /// </summary>
        [Theory]
        [InlineData(255L, "ab", "abzFF")]
        [InlineData(0L, "dom", "domz0")]
        [InlineData(-1L, "x", "xzFFFFFFFFFFFFFFFF")]
        [InlineData(255L, "biz", "bizzFF")]
        public void NavigationLinkHelper_EncodesAndDecodesLinks(long id, string domain, string link)
        {
            Assert.Equal(link, NavigationLinkHelper.GenerateLink(id, domain));
            ResolveLinkResult resolved = NavigationLinkHelper.ResolveLink(link);
            Assert.Equal(id, resolved.EntityId);
            Assert.Equal(domain, resolved.DomainCode);
            // GenerateUrlLink appends the same generated link to the link base for the QA
            // environment.
            Assert.Equal("https://qalaunch.vendor.example/link/" + link,
                NavigationLinkHelper.GenerateUrlLink(id, domain, alnevan.environment.Environment.QA));
        }

        [Fact]
        public void NavigationLinkHelper_RejectsLinkWithoutSeparator()
        {
            // 'abc' has no z separator, so resolving it must throw an ArgumentException or a
            // subclass of it.
            Assert.ThrowsAny<ArgumentException>(() => NavigationLinkHelper.ResolveLink("abc"));
        }

        [Fact]
        public void AttributeFormatter_FormatsByDataType()
        {
            // Date and currency output depends on the thread culture. The test pins en-US and
            // restores the saved culture in finally, so other tests on this thread are unaffected
            // even if an assertion throws.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var formatter = new AttributeFormatter();
                var when = new DateTime(2020, 1, 2, 15, 4, 0);
                // A Date attribute formats as the short date only; in en-US that is 1/2/2020 with
                // no leading zeros.
                Assert.Equal("1/2/2020", formatter.AttributeToString(new EntityAttribute(EntityAttributeDataType.Date, "d", when)));
                // A DateTime attribute with no format string is the short date, a space, then the
                // short time, built here the same way rather than written as a fixed string.
                Assert.Equal(when.ToShortDateString() + " " + when.ToShortTimeString(), formatter.AttributeToString(new EntityAttribute(EntityAttributeDataType.DateTime, "d", when)));
                // An explicit format string replaces the default, so yyyy-MM gives 2020-01.
                Assert.Equal("2020-01", formatter.AttributeToString(new EntityAttribute(EntityAttributeDataType.DateTime, "d", when), "yyyy-MM"));
                // With no currency definition, Currency uses the culture's currency format, so
                // 12.5 in en-US gives $12.50.
                Assert.Equal("$12.50", formatter.AttributeToString(new EntityAttribute(EntityAttributeDataType.Currency, "c", 12.5m)));
                Assert.Equal("True", formatter.AttributeToString(new EntityAttribute(EntityAttributeDataType.Boolean, "b", true)));
                Assert.Equal("text", formatter.AttributeToString(new EntityAttribute(EntityAttributeDataType.Text, "t", "text")));
                // A null attribute gives an empty string, not an exception.
                Assert.Equal(string.Empty, formatter.AttributeToString(null));
                // A formatter passed to the constructor takes over even for Currency, so its fixed
                // output comes back unchanged.
                Assert.Equal("<custom>", new AttributeFormatter(new FixedFormatter()).AttributeToString(new EntityAttribute(EntityAttributeDataType.Currency, "c", 1m)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void CurrencyFormatter_UsesCurrencyDefinitionOrCulture()
        {
            // The culture is pinned to en-US and restored in finally for the same reason as in the
            // attribute formatter test.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // The definition sets a symbol and a precision of 3, so 12.5 is written with three
                // decimals as 12.500.
                var euro = new alnevan.galnelio.currency.CurrencyDefinition().Symbol("\u20ac").Precision(3);
                // The second argument true puts the symbol in front of the number.
                Assert.Equal("\u20ac12.500", new CurrencyFormatter(euro, true).CurrencyToString(12.5m));
                // Without that argument no symbol is added, and only the definition's precision
                // applies.
                Assert.Equal("12.500", new CurrencyFormatter(euro).CurrencyToString(12.5m));
                // A null definition falls back to the culture's currency format: two decimals and
                // a dollar sign in en-US.
                Assert.Equal("$12.50", new CurrencyFormatter(null).CurrencyToString(12.5m));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        /// <summary>
        /// Returns the same fixed text for every value and returns itself as its own format
        /// provider, so any output equal to that text shows the custom formatter was used.
        /// </summary>
        private class FixedFormatter : IFormatter
        {
            public string Format(string format, object arg, IFormatProvider formatProvider) { return "<custom>"; }
            public object GetFormat(Type formatType) { return this; }
        }

        /// <summary>
        /// Version 1 builds a path-style address on DomainResourceUri. Version 2 builds a
        /// query-style address on DomainServiceUri that also carries the cluster number.
        /// </summary>
        [Theory]
        [InlineData(1, "http://res.example/DomainResourceService.svc/getimage/App/Logo?domainKey=k%2B1&sessionToken=t%20s&domainShareId=s")]
        [InlineData(2, "http://svc.example/domainresource/getimage?appName=App&imageName=Logo&domainKey=k%2B1&sessionToken=t%20s&cluster=4&domainShareId=s")]
        public void ImageFileHelper_BuildsImageUriByServiceVersion(int version, string expected)
        {
            // The session token has a space and the domain key has a plus sign, so the expected
            // strings show them escaped as %20 and %2B.
            var request = new ImageFileRequest
            {
                SessionToken = "t s",
                DomainKey = "k+1",
                DomainShareId = "s",
                DomainResourceUri = "http://res.example",
                DomainServiceUri = "http://svc.example",
                ImageResourceUri = "x/appResource;name=App.Logo",
                ServiceVersion = version,
                Cluster = 4
            };
            // ImageResourceUri ending in 'appResource;name=App.Logo' is split into app name App
            // and image name Logo, which appear as path segments in version 1 and as query values
            // in version 2.
            Assert.Equal(expected, ImageFileHelper.CreateImageUri(request).OriginalString);
            // This runs for both versions with one expected string, so CreateImageUrl gives the
            // version 1 resource-service form whatever ServiceVersion says.
            Assert.Equal("http://res.example/DomainResourceService.svc/getimage/App/Logo?domainKey=k%2B1&sessionToken=t%20s&domainShareId=s",
                ImageFileHelper.CreateImageUrl(request));
            // Without the appResource name part, both builders return null instead of an address.
            request.ImageResourceUri = "x/other";
            Assert.Null(ImageFileHelper.CreateImageUri(request));
            Assert.Null(ImageFileHelper.CreateImageUrl(request));
        }
    }

    /// <summary>
    /// xUnit creates one PlatformServerFixture for all tests in this class, so registered results
    /// and recorded requests from earlier tests stay on the same server.
    /// </summary>
    public class UiTestsAgainstServer : IClassFixture<PlatformServerFixture>
    {
        /// <summary>
        /// The shared fixture gives the Settings passed to each controller and the Server used to
        /// register results and read recorded requests.
        /// </summary>
        private readonly PlatformServerFixture _fixture;

        /// <summary>
        /// xUnit passes the shared fixture instance into each new test class instance.
        /// </summary>
        public UiTestsAgainstServer(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>The last execute of that command the stand-in received, read back from the request body.</summary>
        private ExecuteRequest sent(string commandName)
        {
            // Only the most recent request that lists the command is used. Earlier tests in this
            // class may have sent the same command to the shared server.
            string body = _fixture.Server.Requests.Last(r => r.Commands.Contains(commandName)).Body;
            var form = new Dictionary<string, string>();
            // The body is URL-encoded form data. A pair without '=' is kept with an empty value,
            // and a repeated key keeps its last value.
            foreach (string pair in body.Split('&'))
            {
                int at = pair.IndexOf('=');
                form[WebUtility.UrlDecode(at < 0 ? pair : pair.Substring(0, at))] = at < 0 ? "" : WebUtility.UrlDecode(pair.Substring(at + 1));
            }
            ServiceOptions options;
            // The RequestXml field is unwrapped and parsed as a service request. Single then
            // demands exactly one execute with the command name and throws if there are none or
            // several.
            return new ServiceRequestLoader().CreateFromXml(ServiceHelper.Unwrap(form["RequestXml"], out options))
                .Executes.Single(e => e.CommandName == commandName);
        }

        [Fact]
        public void ViewController_GetsAppViewAndPassesShareIdDown()
        {
            // The view carries share-1. The outer control and its child have no share id, while
            // the second control already has 'own', so the test shows both cases of passing the
            // view's share id down.
            var view = new View { Name = "MessageCreateView", DomainShareId = "share-1" };
            var inner = new Control { DomainShareId = "own" };
            var outer = new Control();
            outer.Controls.Add(new Control());
            view.Controls.Add(outer);
            view.Controls.Add(inner);
            // The result for AppView.Get is the XML of a ViewResult, the same text the controller
            // must parse when the command returns.
            _fixture.Server.SetCommandResult("AppView.Get",
                new ViewResultLoader().CreateXml(new ViewResult { View = view, DomainKey = "dk", IsTask = true }).ToString());

            var request = new AppViewRequest { ViewName = "alnevan_MessageManager.MessageCreateView", EntityDefName = "App.Message", EntityId = 12, DomainKey = "dk" };
            // The partition key id is numeric here but is expected on the wire as the text 4 in
            // the PartitionId parameter.
            request.PartitionKey.Id = 4;
            // Wait hands the test a done callback and blocks until the controller calls it,
            // returning the value it was given.
            var result = PlatformServerFixture.Wait<DataResult<ViewResult>>(done =>
                new ViewController(_fixture.Settings, null, null).GetAppView(request, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.True(result.Result.IsTask);
            // The view's share id must reach controls without one, including the nested child,
            // while a control that already has its own keeps it.
            Assert.Equal("share-1", result.Result.View.Controls[0].DomainShareId);
            Assert.Equal("share-1", result.Result.View.Controls[0].Controls[0].DomainShareId);
            Assert.Equal("own", result.Result.View.Controls[1].DomainShareId);
            ExecuteRequest command = sent("AppView.Get");
            Assert.Equal("alnevan_MessageManager.MessageCreateView", command.Parameters.GetParameterValue("AppViewName"));
            Assert.Equal("4", command.Parameters.GetParameterValue("PartitionId"));
        }

        [Fact]
        public void ViewController_GetsEntityView()
        {
            // PartitionId is set only on the result, not the view, and must survive the
            // controller's parsing as the string 9.
            _fixture.Server.SetCommandResult("AppView.GetEntityView",
                new ViewResultLoader().CreateXml(new ViewResult { View = new View { Name = "OrderView" }, PartitionId = "9" }).ToString());
            var request = new EntityViewRequest { EntityDefName = "App.Order", EntityView = "Detail" };
            var result = PlatformServerFixture.Wait<DataResult<ViewResult>>(done =>
                new ViewController(_fixture.Settings, null, null).GetEntityView(request, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("OrderView", result.Result.View.Name);
            Assert.Equal("9", result.Result.PartitionId);
            // The requested EntityView name must be posted under the EntityView parameter.
            Assert.Equal("Detail", sent("AppView.GetEntityView").Parameters.GetParameterValue("EntityView"));
        }

        [Fact]
        public void FontController_GetsFontFamiliesAndSizes()
        {
            // Each collection is serialized through its Properties, and that XML text is what the
            // server returns for the matching command.
            var families = new FontFamilyInfoCollection("FontFamilies");
            families.Add(new FontFamilyInfo().FontFamilyName("Arial").FontNameLocalized("Arial (en)"));
            _fixture.Server.SetCommandResult("Font.GetFontFamilyList", families.Properties.CreateXml().ToString());
            var sizes = new FontSizeInfoCollection("FontSizes");
            sizes.Add(new FontSizeInfo().FontSize("12"));
            _fixture.Server.SetCommandResult("Font.GetFontSizeList", sizes.Properties.CreateXml().ToString());
            var controller = new FontController(_fixture.Settings, null);

            // Both calls share one controller instance; each waits for its own callback before the
            // next starts.
            var familyResult = PlatformServerFixture.Wait<DataResult<FontFamilyInfoCollection>>(done => controller.GetFontFamilyList("en-US", r => done(r)));
            var sizeResult = PlatformServerFixture.Wait<DataResult<FontSizeInfoCollection>>(done => controller.GetFontSizeList("en-US", r => done(r)));

            Assert.Equal("Arial (en)", familyResult.Result.Single().FontNameLocalized());
            Assert.Equal("12", sizeResult.Result.Single().FontSize());
            Assert.Equal("en-US", sent("Font.GetFontFamilyList").Parameters.GetParameterValue("CultureCode"));
        }

        [Fact]
        public void StampController_GetsSignatureStampForPin()
        {
            var stamps = new EntitySet();
            // The stamp entity set is written with EntitySetLoader, so the controller must parse
            // it back into an EntitySet.
            stamps.AddEntity(new Entity("App.Stamp") { Label = "Ann's stamp" });
            _fixture.Server.SetCommandResult("Stamp.GetSignatureStampForPin", new EntitySetLoader().CreateXml(stamps).ToString());

            var result = PlatformServerFixture.Wait<DataResult<EntitySet>>(done =>
                new StampController(_fixture.Settings, null).GetSignatureStampForPin("1234", r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("App.Stamp", result.Result.Single().EntityDef);
            // The PIN argument must be sent as the PIN parameter of the command.
            Assert.Equal("1234", sent("Stamp.GetSignatureStampForPin").Parameters.GetParameterValue("PIN"));
        }

        [Fact]
        public void AppTourController_GetsDomainAppTopic()
        {
            // The result here is raw Topic XML, so the controller must read a Topic straight from
            // the command's text.
            _fixture.Server.SetCommandResult("AppTour.GetDomainAppTours",
                "<Topic Name='Start' Label='Getting started'><Sections><Section Name='S1' Label='One' /></Sections></Topic>");

            var result = PlatformServerFixture.Wait<DataResult<Topic>>(done =>
                new AppTourController(_fixture.Settings, null).GetDomainAppTopic("App.Start", r => done(r)));

            Assert.Equal("Getting started", result.Result.Label);
            Assert.Equal("One", result.Result.Sections.Single().Label);
            // The topic name passed to GetDomainAppTopic must go out as the Topic parameter.
            Assert.Equal("App.Start", sent("AppTour.GetDomainAppTours").Parameters.GetParameterValue("Topic"));
        }

        [Fact]
        public void DefaultSortController_SavesAndGetsConfiguration()
        {
            // The configuration holds one default sort, by Name descending, for App.Order in
            // partition 3.
            var configuration = new DefaultSortConfiguration().PartitionId(3)
                .DefaultSort(new DefaultSort().EntityDef("App.Order").Sort(new alnevan.galnelio.sorting.Sort().Path("Name").Direction(alnevan.galnelio.data.Sort.SortOrder.Descending)));
            var controller = new DefaultSortController(_fixture.Settings, null);

            Result saved = PlatformServerFixture.Wait<Result>(done => controller.SaveSortConfiguration("App", 3, configuration, r => done(r)));
            Assert.True(saved.CompletedWithoutErrors);
            // The configuration XML posted by the save call is captured from the request, to be
            // reused as the server's answer.
            string sentXml = sent("DefaultSort.SaveConfiguration").Parameters.GetParameterValue("DefaultSortConfiguration");

            // Returning the exact saved text for GetConfiguration means the get call must read
            // what the save call wrote, a round trip through the wire format.
            _fixture.Server.SetCommandResult("DefaultSort.GetConfiguration", sentXml);
            var got = PlatformServerFixture.Wait<DataResult<DefaultSortConfiguration>>(done => controller.GetDefaultSortConfiguration("App", 3, r => done(r)));

            DefaultSort defaultSort = got.Result.DefaultSorts().Single();
            Assert.Equal(3, got.Result.PartitionId());
            Assert.Equal("App.Order", defaultSort.EntityDef());
            // The descending direction must survive being written by the save path and read by the
            // get path.
            Assert.Equal(alnevan.galnelio.data.Sort.SortOrder.Descending, defaultSort.Sorts().Single().Direction());
        }
    }
}
