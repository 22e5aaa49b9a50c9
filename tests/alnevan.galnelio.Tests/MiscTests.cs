/*
 * Exercises the client library without a live platform: pure round trips through compression,
 * dictionaries and XML loaders, plus controller calls against a shared PlatformServerFixture.
 * Loader tests build objects, often filled by reflection through filled<T>, write them to XML,
 * parse the text back and compare with Assert.Equivalent. Controller tests first register canned
 * XML for a command on the fixture's server. They then call the controller through the answer or
 * done helpers, which capture the callback result and require it to finish without errors. Finally
 * they read, through sent, the body of the last request made for that command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.box;
using alnevan.galnelio.common;
using alnevan.galnelio.community;
using alnevan.galnelio.compression;
using alnevan.galnelio.cost;
using alnevan.galnelio.cost.loader;
using alnevan.galnelio.country.loader;
using alnevan.galnelio.culture;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.currency;
using alnevan.galnelio.deletedlist;
using alnevan.galnelio.dictionary;
using alnevan.galnelio.entity;
using alnevan.galnelio.feedback;
using alnevan.galnelio.environment;
using alnevan.galnelio.fieldwire;
using alnevan.galnelio.file;
using alnevan.galnelio.formatter;
using alnevan.galnelio.fulltextindex;
using alnevan.galnelio.location;
using alnevan.galnelio.location.loader;
using alnevan.galnelio.plangrid;
using alnevan.galnelio.property;
using alnevan.galnelio.session;
using alnevan.galnelio.timezone;
using alnevan.galnelio.timezone.loader;
using alnevan.galnelio.weather;
using alnevan.galnelio.weather.loader;
using Xunit;

namespace alnevan.galnelio.Tests
{
    /// <summary>
    /// IClassFixture makes xUnit create one PlatformServerFixture for the whole class, so canned
    /// command results and recorded requests carry over from test to test.
    /// </summary>
    public class MiscTests : IClassFixture<PlatformServerFixture>
    {
        private readonly PlatformServerFixture _fixture;

        /// <summary>
        /// xUnit injects the shared class fixture here.
        /// </summary>
        public MiscTests(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void CompressionRoundTripRestoresTheText()
        {
            // The non-ASCII letters check that compressing and uncompressing use the same text
            // encoding, and the repeated phrase gives the compressor repetition to work on.
            var text = "Ünïcode text, repeated text, repeated text";
            var packed = text.Compress(CompressionType.GZip);
            // The first two bytes must be the fixed identification bytes that open every GZip
            // stream, proving the requested format was produced.
            Assert.Equal(new byte[] { 0x1f, 0x8b }, new[] { packed[0], packed[1] });
            Assert.Equal(text, packed.Uncompress(CompressionType.GZip));
        }

        [Fact]
        public void MultiKeyDictionaryKeepsOneValuePerKeyPair()
        {
            var dictionary = new MultiKeyDictionary<string, int, string>();
            dictionary.Add("a", 1, "first");
            // Adding an existing key pair replaces its value instead of throwing, so the count
            // below is three: (a,1), (a,2) and (b,1).
            dictionary.Add("a", 1, "replaced");
            // The indexer setter adds a new pair under an existing primary key.
            dictionary["a", 2] = "second";
            dictionary.Add("b", 1, "other");

            Assert.Equal("replaced", dictionary["a", 1]);
            // The secondary keys are sorted so the check does not depend on the order the
            // dictionary returns them in.
            Assert.Equal(new[] { 1, 2 }, dictionary.GetSecondaryKeys("a").OrderBy(k => k));
            // LINQ Count() counts enumerated entries, one per key pair, so the replaced value at
            // (a,1) is counted once.
            Assert.Equal(3, dictionary.Count());
            dictionary.Remove("a", 1);
            Assert.False(dictionary.ContainsKey("a", 1));
            // After removal the indexer yields null for the missing pair rather than throwing.
            Assert.Null(dictionary["a", 1]);
            // Clear("a") drops the primary key together with its remaining pair (a,2), leaving
            // only b.
            dictionary.Clear("a");
            Assert.Equal(new[] { "b" }, dictionary.GetPrimaryKeys());
        }

        [Fact]
        public void MultiValueDictionariesCollectValuesPerKey()
        {
            var list = new MultiValueDictionary<string, int>();
            list.Add("k", 1);
            // The plain dictionary keeps duplicate values in insertion order, so k ends up holding
            // 1, 1, 2.
            list.Add("k", 1);
            list.Add("k", 2);
            list.Add("j", 2);
            Assert.Equal(new[] { 1, 1, 2 }, list["k"]);
            // GetKeys(2) looks keys up by value and is expected to list them in insertion order, k
            // before j.
            Assert.Equal(new[] { "k", "j" }, list.GetKeys(2));
            // Every value matching the predicate is removed, here both 1s.
            list.RemoveAll("k", v => v == 1);
            Assert.Equal(new[] { 2 }, list["k"]);
            // A key that was never added reads as an empty collection, not null or an exception.
            Assert.Empty(list["missing"]);

            // Passing true makes the dictionary skip a value already stored under the same key.
            var distinct = new MultiValueDictionary<string, int>(true);
            distinct.Add("k", 1);
            distinct.Add("k", 1);
            Assert.Equal(new[] { 1 }, distinct["k"]);

            // The hashed variant drops the repeated 1, and Set gives j both values in one call;
            // they are sorted so the check does not rely on their order.
            var hashed = new MultiHashedValueDictionary<string, int>();
            hashed.Add("k", 1);
            hashed.Add("k", 1);
            hashed.Set("j", new[] { 3, 4 });
            Assert.True(hashed.Exists("k", 1));
            Assert.Equal(new[] { 3, 4 }, hashed["j"].OrderBy(v => v));
            hashed.Clear("k");
            // After Clear, HasValues reports false for k.
            Assert.False(hashed.HasValues("k"));
        }

        /// <summary>A new T with every simple settable property set to a distinct value.</summary>
        private static T filled<T>() where T : new()
        {
            var item = new T();
            // n is the property's position among the writable properties, starting at 1, so each
            // property gets a value derived from its own position.
            int n = 1;
            // Only properties with a public setter are filled; GetSetMethod() without arguments
            // returns null for a non-public setter.
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite && p.GetSetMethod() != null))
            {
                var type = property.PropertyType;
                // For the third property, n is 3, giving its name plus " & <3>" for a string, 21
                // for a long, 9 for an int, 3.25 for a decimal, or 90 minutes for a TimeSpan. A
                // DateTime gets day n % 28 + 1, here 4, which keeps the day within 1 to 28 for any
                // n. The & and < make the XML tests cover escaping. Enums get the last value
                // Enum.GetValues returns, and any other type gets null.
                object value = type == typeof(string) ? property.Name + " & <" + n + ">"
                    : type == typeof(long) ? (object)(long)(n * 7)
                    : type == typeof(int) ? n * 3
                    : type == typeof(decimal) ? n + 0.25m
                    : type == typeof(bool) ? true
                    : type == typeof(DateTime) ? new DateTime(2024, 3, n % 28 + 1, 10, 30, 0, DateTimeKind.Utc)
                    : type == typeof(TimeSpan) ? TimeSpan.FromMinutes(30 * n)
                    : type.IsEnum ? Enum.GetValues(type).Cast<object>().Last()
                    : null;
                // Properties of unsupported types, such as lists or nested objects, keep whatever
                // the constructor gave them.
                if (value != null)
                    property.SetValue(item, value);
                // n also increases for skipped properties, so a value depends on its position
                // among all writable properties, not only the filled ones.
                n++;
            }
            return item;
        }

        /// <summary>A reading as the platform sends it (EntityDefAttributeName is set on the client only).</summary>
        private static WeatherConditions reading()
        {
            var conditions = filled<WeatherConditions>();
            // Cleared so that readings built here match what the loaders and helpers are expected
            // to reproduce in the equivalence checks below.
            conditions.EntityDefAttributeName = null;
            return conditions;
        }

        [Fact]
        public void WeatherConditionsXmlRoundTrip()
        {
            var conditions = reading();
            var loader = new WeatherConditionsLoader();
            // Two readings exercise the list form with more than one element.
            var set = loader.CreateListXml(new[] { conditions, reading() });
            Assert.Equal("WeatherConditionsSet", set.Name.LocalName);
            // Parsing the serialized text instead of reusing the XElement makes the check cover
            // escaping of the & and < in the filled strings.
            var back = loader.CreateListFromXml(XElement.Parse(set.ToString())).ToList();
            Assert.Equal(2, back.Count);
            // Assert.Equivalent compares public properties recursively, so every filled property
            // of the first reading must survive.
            Assert.Equivalent(conditions, back[0]);
        }

        [Fact]
        public void EntityWeatherConfigurationXmlRoundTripKeepsItsReadings()
        {
            var configuration = new EntityWeatherConfiguration { EntityDefName = "alnevan_Project", DisplayName = "Projects", Schedule = "Daily" };
            configuration.WeatherConditions.Add(reading());
            var loader = new EntityWeatherConfigurationLoader();
            // The loader's list output is placed under a List root so the text parses as one
            // document, and CreateListFromXml reads the items back from that root.
            var xml = new XElement("List", loader.CreateListXml(new[] { configuration }));

            var back = loader.CreateListFromXml(XElement.Parse(xml.ToString())).Single();

            // Equivalent also walks the nested WeatherConditions list, so the reading added above
            // must come back inside the configuration.
            Assert.Equivalent(configuration, back);
        }

        [Fact]
        public void WeatherReadingRoundTripsThroughItsEntityRecord()
        {
            var conditions = reading();
            // The helper maps a reading onto a generic Entity whose EntityDef names the weather
            // conditions definition.
            var entity = WeatherHelper.CreateWeatherConditionEntity(conditions);
            Assert.Equal("alnevan_Weather.alnevan_WeatherConditions", entity.EntityDef);
            Assert.Equivalent(conditions, WeatherHelper.CreateWeatherConditionFromEntity(entity));

            // An EntryType text that names no enum member must fall back to
            // WeatherConditionsEntryType.Default instead of throwing.
            entity.SetValueText("EntryType", "no such type");
            Assert.Equal(WeatherConditionsEntryType.Default, WeatherHelper.CreateWeatherConditionFromEntity(entity).EntryType);
        }

        [Fact]
        public void WeatherRecordSetsDiffAndMergeByReportTime()
        {
            // records builds an EntitySet with one reading per report time, each with a postal
            // code derived from its time, such as P10:00.
            EntitySet records(params string[] times) => WeatherHelper.GetWeatherConditionEntities(
                times.Select(t => new WeatherConditions { ReportTime = t, PostalCode = "P" + t }).ToList());
            // times flattens a set to its report times in entity order for compact comparison.
            string times(EntitySet set) => string.Join(",", set.Entities.Select(e => e.GetValueText("ReportTime")));
            var one = records("10:00", "11:00");
            var two = records("11:00", "12:00");
            Assert.Equal(2, one.TotalRecords);

            // The diff keeps the records of the first set whose report time is missing from the
            // second: 10:00 and 11:00 against 11:00 and 12:00 leaves only 10:00.
            Assert.Equal("10:00", times(WeatherHelper.GetEntitySetDiffWeatherConditions(one, two)));
            var merged = WeatherHelper.MergeWeatherConditions(one, two);
            // The merge is expected to give the union by report time, in order, with the shared
            // 11:00 appearing once.
            Assert.Equal("10:00,11:00,12:00", times(merged));
            // Both sets give 11:00 the same postal code, so this only confirms that the record at
            // index 1 is the 11:00 one.
            Assert.Equal("P11:00", merged.Entities[1].GetValueText("PostalCode"));
            // The merge must not grow the first set in place; it still holds its two records.
            Assert.Equal(2, one.Entities.Count);
            // With a null first set the merge hands back the second set instance itself.
            Assert.Same(two, WeatherHelper.MergeWeatherConditions(null, two));
        }

        [Fact]
        public void FieldWireXmlRoundTrips()
        {
            // Settings are filled by reflection, so every simple property is checked without
            // listing them by hand.
            var settings = filled<FieldWireSettings>();
            Assert.Equivalent(settings, new FieldWireSettingsLoader().CreateFromXml(XElement.Parse(new FieldWireSettingsLoader().CreateXml(settings).ToString())));
            var installed = new FieldWireInstalled { IsInstalled = true };
            // The XElement is passed straight back without going through text, so only the
            // loader's mapping is covered here.
            Assert.True(new FieldWireInstalledLoader().CreateFromXml(new FieldWireInstalledLoader().CreateXml(installed)).IsInstalled);
            var request = new FieldWireSyncFolderRequest { DomainId = 4, FolderPartitionId = 9 };
            Assert.Equivalent(request, new FieldWireSyncFolderRequestLoader().CreateFromXml(new FieldWireSyncFolderRequestLoader().CreateXml(request)));
        }

        [Fact]
        public void PlanGridXmlRoundTrips()
        {
            // The same round-trip pattern as the FieldWire test, applied to the PlanGrid settings
            // and sync request types.
            var settings = filled<PlanGridSettings>();
            Assert.Equivalent(settings, new PlanGridSettingsLoader().CreateFromXml(XElement.Parse(new PlanGridSettingsLoader().CreateXml(settings).ToString())));
            var request = new PlanGridSyncFolderRequest { DomainId = 4, FolderPartitionId = 9 };
            Assert.Equivalent(request, new PlanGridSyncFolderRequestLoader().CreateFromXml(new PlanGridSyncFolderRequestLoader().CreateXml(request)));
        }

        [Fact]
        public void WorkBreakdownDetailXmlRoundTrip()
        {
            var detail = new WorkBreakdownDetail { Label = "Phase 1", TotalValue = 1234.56m, EntityDefName = "alnevan_Contract" };
            detail.WorkBreakdownDetailItems.Add(new WorkBreakdownDetailItem { Label = "Design", TotalValue = 1000.5m, EntityDefName = "alnevan_Task", EntityId = 12 });
            detail.WorkBreakdownDetailItems.Add(new WorkBreakdownDetailItem { Label = "Build", TotalValue = 234.06m, EntityDefName = "alnevan_Task", EntityId = 13 });
            var loader = new WorkBreakdownDetailLoader();

            var back = loader.CreateFromXml(XElement.Parse(loader.CreateXml(detail).ToString()));

            Assert.Equal(detail.Label, back.Label);
            Assert.Equal(detail.TotalValue, back.TotalValue);
            // Items are compared as Label:TotalValue:EntityDefName strings, which covers their
            // order and decimal values but not EntityId; the decimals are turned into text with
            // the current culture.
            Assert.Equal(new[] { "Design:1000.5:alnevan_Task", "Build:234.06:alnevan_Task" }, back.WorkBreakdownDetailItems.Select(i => i.Label + ":" + i.TotalValue + ":" + i.EntityDefName));
        }

        [Fact]
        public void CostConfigurationStatusesSurviveTheirXml()
        {
            // Each fluent Status call returns the configuration so statuses can be chained; only
            // the second one is locked.
            var configuration = new CostConfiguration()
                .Status(new Status().Name("Open"))
                .Status(new Status().Name("Closed").Locked(true));

            // The configuration is rebuilt from a PropertyCollection parsed from the text of its
            // Properties XML.
            var back = new CostConfiguration(new PropertyCollection(XElement.Parse(configuration.Properties.CreateXml().ToString())));

            // Statuses keep their insertion order, and Open, which never had Locked called, reads
            // back as False.
            Assert.Equal(new[] { "Open:False", "Closed:True" }, back.Statuses().Select(s => s.Name() + ":" + s.Locked()));
            // A configuration without statuses yields an empty sequence rather than null.
            Assert.Empty(new CostConfiguration().Statuses());
        }

        [Fact]
        public void CurrencyRecordsSurviveTheirXmlAndFormatAmounts()
        {
            var definitions = new CurrencyDefinitionCollection();
            definitions.Add(new CurrencyDefinition().Code("EUR").Description("Euro").Symbol("€").NumericCode(978).Precision(2).InUse(true));
            // The two definitions differ in precision, 2 against 0, which the formatting checks
            // below depend on; only the first is marked in use.
            definitions.Add(new CurrencyDefinition().Code("JPY").Description("Yen").Symbol("¥").NumericCode(392).Precision(0));
            var rate = new CurrencyRate().CurrencyCode("EUR").Rate(1.0825m).PartitionId(3);

            var back = new CurrencyDefinitionCollection(new PropertyCollection(XElement.Parse(definitions.Properties.CreateXml().ToString()), ""));
            var rateBack = new CurrencyRate(new PropertyCollection(XElement.Parse(rate.Properties.CreateXml().ToString()), ""));

            // A definition's ToString is expected to give its description.
            Assert.Equal(new[] { "Euro", "Yen" }, back.Select(d => d.ToString()));
            var euro = back.First();
            Assert.Equal(("EUR", 978, "€", 2, true), (euro.Code(), euro.NumericCode(), euro.Symbol(), euro.Precision(), euro.InUse()));
            // Id was never set, so the rate reads back with a null Id, and PartitionId comes back
            // as a long.
            Assert.Equal((1.0825m, 3L, (long?)null), (rateBack.Rate(), rateBack.PartitionId(), rateBack.Id()));

            // The culture is set to en-US so separators are predictable, and it is restored in
            // finally so later tests run under the original culture.
            var previous = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                // With the symbol flag true and precision 2, 1234.5 formats as €1,234.50.
                Assert.Equal("€1,234.50", new CurrencyFormatter(euro, true).CurrencyToString(1234.5m));
                // The yen definition has precision 0 and the formatter is built without the flag,
                // so 1234.5 rounds to 1,235 with no symbol.
                Assert.Equal("1,235", new CurrencyFormatter(back.Last()).CurrencyToString(1234.5m));
            }
            finally
            {
                CultureInfo.CurrentCulture = previous;
            }
        }

        [Fact]
        public void CultureXmlRoundTrips()
        {
            var cultures = new CultureCollection { ImportCultures = "en", IsProtected = true, AppHostType = "Web", Name = "Labels" };
            var culture = new Culture { Code = "de-DE", ImportCultures = "en" };
            // The & and ß in the label value check escaping and non-ASCII text through the text
            // round trip.
            culture.Labels.Add(new Label { Key = "Save", Value = "Speichern & schließen" });
            cultures.Cultures.Add(culture);
            var loader = new CultureLoader();
            Assert.Equivalent(cultures, loader.CreateListFromXml(XElement.Parse(loader.CreateListXml(cultures).ToString())));

            var list = new CultureList();
            list.Values.Add(new CultureListValue { KeyField = "k1", Value = "a &lt; b" });
            // One value already looks like escaped markup and must come back as that literal text.
            // The other has no KeyField, which prints as empty in the check below.
            list.Values.Add(new CultureListValue { Value = "Tom & Jerry" });
            var listLoader = new CultureListLoader();
            var listBack = listLoader.CreateFromXml(XElement.Parse(listLoader.CreateXml(list).ToString()));
            Assert.Equal(new[] { "k1=a &lt; b", "=Tom & Jerry" }, listBack.Values.Select(v => v.KeyField + "=" + v.Value));
        }

        [Theory]
        [InlineData("en", "Ann Lee")]
        [InlineData("ja-JP", "Lee Ann")]
        [InlineData("de-DE", "Ann Lee")]
        public void FullNameFollowsTheCultureOrder(string culture, string expected)
        {
            // For ja-JP the last name comes first, while en and de-DE keep the first name first.
            Assert.Equal(expected, NameFormatter.FormatFullName("Ann", "Lee", culture));
            // Every case also checks that the default culture code is en.
            Assert.Equal("en", CultureOption.DefaultCulture.CultureCode);
        }

        [Fact]
        public void TimeZoneXmlRoundTrip()
        {
            // timezone.TimeZone is written with its namespace because the using System directive
            // also brings System.TimeZone into scope.
            var timeZone = new timezone.TimeZone { Id = 7, LocalizedDisplayName = "(UTC+01:00) Berlin", ResourceKey = "W. Europe", BaseUtcOffset = TimeSpan.FromHours(1) };
            // The transition times are built on year 1, January 1, so only their time of day
            // carries meaning.
            timeZone.Adjustments.Add(new Adjustment
            {
                DateStart = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc),
                DateEnd = new DateTime(2099, 12, 31, 0, 0, 0, DateTimeKind.Utc),
                DaylightDelta = TimeSpan.FromHours(1),
                DaylightTransitionStart = new AdjustmentTransition { Month = 3, Week = 5, DayOfWeek = DayOfWeek.Sunday, TimeOfDay = new DateTime(1, 1, 1, 2, 0, 0, DateTimeKind.Utc) },
                DaylightTransitionEnd = new AdjustmentTransition { Month = 10, Week = 5, DayOfWeek = DayOfWeek.Sunday, TimeOfDay = new DateTime(1, 1, 1, 3, 0, 0, DateTimeKind.Utc) },
            });
            // An adjustment without transitions is written, read and copied with them left null.
            timeZone.Adjustments.Add(new Adjustment { DaylightDelta = TimeSpan.FromHours(1) });
            var loader = new TimeZoneLoader();

            var back = loader.CreateListFromXml(XElement.Parse(loader.CreateListXml(new[] { timeZone }).ToString())).Single();

            Assert.Equivalent(timeZone, back);
            // The copy constructor, given the read-back zone, must also produce a zone equivalent
            // to the original.
            Assert.Equivalent(timeZone, new timezone.TimeZone(back));
        }

        [Fact]
        public void GeographyXmlRoundTrips()
        {
            var countries = new List<Country> { new Country { CountryCode = "DE", Label = "Germany" }, new Country { CountryCode = "FR", Label = "France" } };
            var states = new List<StateProvince> { new StateProvince { CountryCode = "DE", StateProvinceCode = "BY", Label = "Bayern" } };
            var counties = new List<CountyRegion> { new CountyRegion { CountryCode = "DE", StateProvinceCode = "BY", CountyRegionCode = "M", Label = "München" } };
            var locations = new List<GeoLocation> { new GeoLocation { Latitude = "48.137", Longitude = "11.575", Type = "City" } };

            // These loaders use CreateXmlFromList, and the XElement is read back directly, so no
            // text parse step is involved; coordinates travel as strings.
            Assert.Equivalent(countries, new CountryLoader().CreateListFromXml(new CountryLoader().CreateXmlFromList(countries)));
            Assert.Equivalent(states, new StateProvinceLoader().CreateListFromXml(new StateProvinceLoader().CreateXmlFromList(states)));
            Assert.Equivalent(counties, new CountyRegionLoader().CreateListFromXml(new CountyRegionLoader().CreateXmlFromList(counties)));
            Assert.Equivalent(locations, new GeoLocationLoader().CreateListFromXml(new GeoLocationLoader().CreateXmlFromList(locations)));
        }

        [Fact]
        public void FeedbackXmlRoundTripKeepsItsOperations()
        {
            // All times are UTC, and the second operation has a 250 millisecond part, so
            // Equivalent passes only if the XML keeps milliseconds.
            var feedback = new Feedback { Id = 4, Username = "ann", Domain = "acme", Comment = "Save & close fails", Created = new DateTime(2024, 5, 1, 9, 0, 0, DateTimeKind.Utc), Environment = "QA", Impact = "High", Closed = true };
            feedback.Operations.Add(new FeedbackOperation { Action = "Opened", UserName = "bob", Time = new DateTime(2024, 5, 2, 10, 0, 0, DateTimeKind.Utc) });
            feedback.Operations.Add(new FeedbackOperation { Action = "Closed", UserName = "ann", Time = new DateTime(2024, 5, 3, 11, 0, 0, 250, DateTimeKind.Utc) });
            var loader = new FeedbackLoader();

            var back = loader.CreateFromXml(XElement.Parse(loader.CreateXml(feedback).ToString()));

            Assert.Equivalent(feedback, back);
        }

        [Theory]
        [InlineData("5:42:Title:string")]
        [InlineData("5:42:Title:string:7")]
        public void FullTextIndexItemKeyParsesAndPrintsTheSameText(string text)
        {
            // Both the four-part and the five-part colon forms must parse with the second field as
            // the entity id, and ToString must rebuild the exact input, including the optional
            // last part.
            var key = new FullTextIndexItemKey(text);
            Assert.Equal(42, key.EntityKey.Id);
            Assert.Equal(text, key.ToString());
        }

        /// <summary>The body of the last request that carried the command.</summary>
        private string sent(string commandName)
        {
            // Last is used because the shared server keeps requests from earlier tests; it throws
            // if no request carried the command, which fails the test.
            return _fixture.Server.Requests.Last(r => r.Commands.Contains(commandName)).Body;
        }

        /// <summary>
        /// Runs a callback-style controller call and returns its data, failing the test if the
        /// handler was not called or reported errors.
        /// </summary>
        private static T answer<T>(Action<DataResultHandler<T>> call)
        {
            DataResult<T> received = null;
            // The lambda stores whatever the handler receives; the NotNull check right after it
            // requires the controller to call back before call returns.
            call(result => received = result);
            Assert.NotNull(received);
            Assert.True(received.CompletedWithoutErrors);
            return received.Result;
        }

        /// <summary>
        /// Same as answer, for calls whose handler carries no data.
        /// </summary>
        private static void done(Action<ResultHandler> call)
        {
            Result received = null;
            call(result => received = result);
            Assert.NotNull(received);
            Assert.True(received.CompletedWithoutErrors);
        }

        [Fact]
        public void WeatherControllerGetsTheConditionsOfAPostalCode()
        {
            var reading = new WeatherConditions { PostalCode = "80331", ReportTime = "10:00", TempC = 21, Sky = "Clear" };
            // The canned response is built with WeatherConditionsLoader, so it is in the list
            // format that loader reads back.
            _fixture.Server.SetCommandResult("Weather.GetWeatherConditions", new WeatherConditionsLoader().CreateListXml(new[] { reading }).ToString());
            var request = new GetConditionsRequest { PostalCode = "80331", StartDateTime = new DateTime(2024, 5, 1), EndDateTime = new DateTime(2024, 5, 2), PartitionId = 4 };

            var conditions = answer<List<WeatherConditions>>(h => new WeatherController(_fixture.Settings, null).GetWeatherConditions(request, h));

            Assert.Equal(new[] { "80331:21:Clear" }, conditions.Select(c => c.PostalCode + ":" + c.TempC + ":" + c.Sky));
            // The request body must contain the postal code, showing the request's fields were
            // sent.
            Assert.Contains("80331", sent("Weather.GetWeatherConditions"));
        }

        [Fact]
        public void FieldWireControllerReadsAndSavesFolderSettings()
        {
            // Folder partition 77 ties the canned settings to the folder id asked for below.
            var settingsXml = new FieldWireSettingsLoader().CreateXml(new FieldWireSettings { FolderPartitionId = 77, SyncWithFieldWire = true, FieldWireSyncAccountLabel = "Site team" });
            _fixture.Server.SetCommandResult("FieldWire.GetIsInstalled", new FieldWireInstalledLoader().CreateXml(new FieldWireInstalled { IsInstalled = true }).ToString());
            _fixture.Server.SetCommandResult("FieldWire.GetSettings", settingsXml.ToString());
            var controller = new FieldWireController(_fixture.Settings, null);

            Assert.True(answer<FieldWireInstalled>(h => controller.GetFieldWireInstalled(h)).IsInstalled);
            var folder = answer<FieldWireSettings>(h => controller.GetFieldWireFolderSettings(77, h));
            Assert.Equal("Site team", folder.FieldWireSyncAccountLabel);
            Assert.Contains("77", sent("FieldWire.GetSettings"));

            // The label is changed so the save request can be recognised by the new text in its
            // body.
            folder.FieldWireSyncAccountLabel = "Office";
            done(h => controller.SaveFieldWireSettings(folder, h));
            Assert.Contains("Office", sent("FieldWire.SaveSettings"));
            // No result is registered for SyncNow, and the call is still expected to succeed.
            done(h => controller.SyncFolderNow(77, h));
            Assert.Contains("77", sent("FieldWire.SyncNow"));
        }

        [Fact]
        public void BoxControllerSyncsAFolderNow()
        {
            // Only the outgoing request is checked; the folder id must appear in its body.
            done(h => new BoxController(_fixture.Settings, null).SyncFolderNow(5150, h));
            Assert.Contains("5150", sent("Box.SyncNow"));
        }

        [Fact]
        public void CostControllerGetsWorkBreakdownDetails()
        {
            var detail = new WorkBreakdownDetail { Label = "Phase 1", TotalValue = 99.5m };
            _fixture.Server.SetCommandResult("Cost.GetWorkBreakdownDetails", new WorkBreakdownDetailLoader().CreateListXml(new[] { detail }).ToString());

            // The category text contains an ampersand, and the assertion below looks only for the
            // word before it, so the check does not depend on how & is encoded in the body.
            var details = answer<List<WorkBreakdownDetail>>(h => new CostController(_fixture.Settings, null).GetWorkBreakdownDetails(31, "Labour & Parts", h));

            Assert.Equal(new[] { "Phase 1:99.5" }, details.Select(d => d.Label + ":" + d.TotalValue));
            Assert.Contains("Labour", sent("Cost.GetWorkBreakdownDetails"));
        }

        [Fact]
        public void CultureControllerGetsTheCultureList()
        {
            var list = new CultureList();
            list.Values.Add(new CultureListValue { KeyField = "de", Value = "Deutsch" });
            _fixture.Server.SetCommandResult("Culture.GetList", new CultureListLoader().CreateXml(list).ToString());

            var back = answer<CultureList>(h => new CultureController(_fixture.Settings, null).GetCultureList(h));

            // The list comes back in the same KeyField=Value form it was registered with.
            Assert.Equal(new[] { "de=Deutsch" }, back.Values.Select(v => v.KeyField + "=" + v.Value));
        }

        [Fact]
        public void TimeZoneControllerGetsOneAndAllTimeZones()
        {
            var berlin = new timezone.TimeZone { Id = 7, LocalizedDisplayName = "Berlin", BaseUtcOffset = TimeSpan.FromHours(1) };
            _fixture.Server.SetCommandResult("TimeZone.GetTimeZone", new TimeZoneLoader().CreateXml(berlin).ToString());
            // The two commands get separate canned results: a single zone, and a list of two zones
            // where the second has only an Id.
            _fixture.Server.SetCommandResult("TimeZone.GetTimeZonesList", new TimeZoneLoader().CreateListXml(new[] { berlin, new timezone.TimeZone { Id = 8 } }).ToString());
            var controller = new TimeZoneController(_fixture.Settings, null);

            Assert.Equal("Berlin", answer<timezone.TimeZone>(h => controller.GetTimeZone("de-DE", 7, h)).LocalizedDisplayName);
            // Ids come back in the order of the canned list.
            Assert.Equal(new long[] { 7, 8 }, answer<List<timezone.TimeZone>>(h => controller.GetTimeZones("de-DE", h)).Select(t => t.Id));
            // The culture code passed to the controller must appear in the list request.
            Assert.Contains("de-DE", sent("TimeZone.GetTimeZonesList"));
        }

        [Fact]
        public void DeletedListControllerGetsTheDeletedFilesOfAnEntity()
        {
            // An empty Files element holds no files, and the controller must turn it into an empty
            // list, not null.
            _fixture.Server.SetCommandResult("Entity.GetDeletedListItemViews", "<Files />");

            var files = answer<List<FileItem>>(h => new DeletedListController(_fixture.Settings, null).GetDeletedListItemViews(808, h));

            Assert.Empty(files);
            Assert.Contains("808", sent("Entity.GetDeletedListItemViews"));
        }

        [Fact]
        public void CommunityControllerSendsTheCommunityRecord()
        {
            var community = new EntitySet();
            community.Entities.Add(new Entity { EntityDef = "alnevan_Company", Key = new EntityKey { Id = 4242 } });
            var company = new Entity { EntityDef = "alnevan_Company", Key = new EntityKey { Id = 17 } };
            // The community link is a nested EntitySet stored under CommunityEntity; its record id
            // 4242 differs from the company's 17, so the requests show which key was sent.
            company.SetValueEntity("CommunityEntity", community);
            var controller = new CommunityController(_fixture.Settings, null);

            done(h => controller.AddToDomain(company, "ACME", h));
            done(h => controller.PullSyncFromCommunity(company, h));
            done(h => controller.ValidatePullSyncFromCommunity(company, true, h));

            // AddToDomain is expected to send the company's definition name, while the pull and
            // validate requests carry the linked community record's id rather than the company's.
            Assert.Contains("alnevan_Company", sent("Community.AddToDomain"));
            Assert.Contains("4242", sent("Community.PullSync"));
            Assert.Contains("4242", sent("Community.ValidatePullSync"));
        }

        [Fact]
        public void EnvironmentControllerGetsTheLaunchHostConfiguration()
        {
            // The environment configuration is served from the fixture's EnvironmentXml property
            // instead of a command result, and this controller takes only a base address, not
            // settings.
            _fixture.Server.EnvironmentXml = new environment.ConfigurationLoader().CreateXml(new environment.Configuration { AuthenticationUrl = "https://auth.example", ServiceVersion = 3, Build = "7.1" }).ToString();
            // The handler here may run after the call returns, so the test waits on an event
            // instead of using answer.
            var received = new System.Threading.ManualResetEventSlim();
            DataResult<environment.Configuration> result = null;

            // The base address is passed without its trailing slash.
            new EnvironmentController().GetEnvironmentConfiguration(_fixture.Server.BaseUri.TrimEnd('/'), r => { result = r; received.Set(); });

            // Waits up to ten seconds; a false return means the handler never ran and fails the
            // test before result is read.
            Assert.True(received.Wait(10000));
            Assert.Equal(("https://auth.example", 3, "7.1"), (result.Result.AuthenticationUrl, result.Result.ServiceVersion, result.Result.Build));
        }

        [Fact]
        public void DeletedListControllerCallsTheHandlerWhenTheCommandFails()
        {
            // A separate fixture is used so that ending its session leaves the shared fixture
            // intact for other tests; using disposes it afterwards.
            using (var ended = new PlatformServerFixture())
            {
                // PlatformServerFixture.Wait blocks until EndSession reports back, so the session
                // is over before the next call.
                PlatformServerFixture.Wait<Result>(done => new SessionController(ended.Settings, null).EndSession(r => done(r)));
                DataResult<List<FileItem>> received = null;

                // With the session ended the command fails, and the handler must still be called
                // before the method returns, with a result that reports errors.
                new DeletedListController(ended.Settings, null).GetDeletedListItemViews(808, r => received = r);

                Assert.NotNull(received);
                Assert.False(received.CompletedWithoutErrors);
            }
        }
    }
}
