/*
 * Defines the token names used inside bracketed template text, along with a catalogue of sample
 * usages. Each catalogue entry pairs a token name with example text that shows its parameters in
 * the Name(Key=Value,...) form. TokenHelper.ParameterizedReplace parses that form once it is
 * wrapped in brackets. AllTokens joins the eight private sample arrays into one list on first read
 * and returns that same list on later reads. Tokenify adds the surrounding brackets to a bare
 * name.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.token
{
    public static class Tokens
    {
        /// <summary>
        /// The parser keeps the case of the token name but lowercases parameter keys, so
        /// [Date(Offset=1)] reaches the handler with Name "Date" and the parameter key "offset".
        /// </summary>
        public const string Date = "Date";
        public const string Attribute = "Attribute";
        public const string FullName = "FullName";

        public const string Currency = "Currency";
        public const string Number = "Number";
        public const string Boolean = "Boolean";

        public const string DocumentLink = "DocumentLink";
        public const string NavigateLink = "NavigateLink";
        public const string NavigateFullLink = "NavigateFullLink";

        public const string DomainPartitionPath = "DomainPartitionPath";
        public const string DomainPartitionName = "DomainPartitionName";
        public const string DomainPartitionListName = "DomainPartitionListName";
        public const string DomainPartitionPathListName = "DomainPartitionPathListName";
        public const string DomainPartitionLabel = "DomainPartitionLabel";

        public const string PartitionTimeZoneAbbreviated = "PartitionTimeZoneAbbreviated";
        public const string PartitionTimeZoneLong = "PartitionTimeZoneLong";
        public const string PartitionTimeZoneShort = "PartitionTimeZoneShort";

        public const string ReportModifiedTimeStamp = "ReportModifiedTimeStamp";

        public const string DomainLabel = "DomainLabel";

        public const string DomainTimeZoneAbbreviated = "DomainTimeZoneAbbreviated";
        public const string DomainTimeZoneLong = "DomainTimeZoneLong";
        public const string DomainTimeZoneShort = "DomainTimeZoneShort";

        public const string CompanyLogo = "CompanyLogo";
        public const string ProjectLogo = "ProjectLogo";
        public const string Signature = "Signature";

        public const string StartList = "StartList";
        public const string EndList = "EndList";
        public const string StartContentHeaderTemplate = "StartContentHeaderTemplate";
        public const string EndContentHeaderTemplate = "EndContentHeaderTemplate";
        public const string StartContentTemplate = "StartContentTemplate";
        public const string EndContentTemplate = "EndContentTemplate";
        public const string StartEmptyTemplate = "StartEmptyTemplate";
        public const string EndEmptyTemplate = "EndEmptyTemplate";
        public const string StartTable = "StartTable";
        public const string EndTable = "EndTable";
        public const string TableGroupTotalRow = "TableGroupTotalRow";

        public const string UserCompanyName = "UserCompanyName";
        public const string UserFullName = "UserFullName";
        public const string UserName = "UserName";
        public const string UserPhoneNumber = "UserPhoneNumber";
        public const string UserTitle = "UserTitle";

        public const string CurrentTimeZoneAbbreviated = "CurrentTimeZoneAbbreviated";
        public const string CurrentTimeZoneLong = "CurrentTimeZoneLong";
        public const string CurrentTimeZoneShort = "CurrentTimeZoneShort";
        public const string CurrentTime = "CurrentTime";

        //Template Nested If Statments
        public const string If = "IF";
        /// <summary>
        /// These values are upper case, unlike the other names in this class, and none of them
        /// appears in the AllTokens samples.
        /// </summary>
        public const string EndIf = "ENDIF";
        public const string Then = "THEN";
        public const string EndThen = "ENDTHEN";
        public const string Else = "ELSE";
        public const string EndElse = "ENDELSE";

        //Misc Tokens
        public const string LineBreakCleanup = "?";
        /// <summary>
        /// WordNewLine is a single vertical-tab character and LineBreakCleanup is a single question
        /// mark, not bracketed names; neither appears in the AllTokens samples.
        /// </summary>
        public const string WordNewLine = "\v";

        //Global Part Tokens
        public const string TemplateTable = "TemplateTable";
        /// <summary>
        /// The samples for both of these carry a dotted Name, such as
        /// TemplateList(Name=&lt;app&gt;.&lt;partname&gt;,...). Because that token text contains a
        /// '.', ParameterizedReplace substitutes an empty, non-null handler result for such a token
        /// instead of leaving the token in place.
        /// </summary>
        public const string TemplateList = "TemplateList";

        /// <summary>
        /// Returns the shared list of (name, sample) pairs, 45 entries in all. Item1 is not unique:
        /// Date appears five times, once per sample. Entries come in the order common, date,
        /// currency, number, boolean, table, list, part, so the first 21 entries are the common
        /// tokens.
        /// </summary>
        public static List<Tuple<string, string>> AllTokens {
            get {
                // Lazy load
                if (_allTokens == null)
                {
                    lock (_allTokensLock)
                    {
                        // To improve performance, only create the list if needed
                        _allTokens = new List<Tuple<string, string>>();
                        // This append order fixes the order callers see, so reordering these lines
                        // changes the index positions in AllTokens.
                        _allTokens.AddRange(_commonTokens);
                        _allTokens.AddRange(_dateTokens);
                        _allTokens.AddRange(_currencyTokens);
                        _allTokens.AddRange(_numberTokens);
                        _allTokens.AddRange(_booleanTokens);
                        _allTokens.AddRange(_tableTokens);
                        _allTokens.AddRange(_listTokens);
                        _allTokens.AddRange(_partTokens);
                    }
                }
                return _allTokens;
            }
        }

        /// <summary>
        /// Wraps a bare name in square brackets so that it matches the [ ... ] syntax scanned by
        /// TokenHelper.Replace and ParameterizedReplace. The name is wrapped only when it neither
        /// starts with '[' nor ends with ']'. For example, "Date" becomes "[Date]", while "[Date]",
        /// "[Date" and "Date]" come back unchanged. A null name throws on StartsWith.
        /// </summary>
        public static string Tokenify(string tokenName)
        {
            if (!tokenName.StartsWith("[") && !tokenName.EndsWith("]"))
            {
                return "[" + tokenName + "]";
            }

            return tokenName;
        }

        private static readonly object _allTokensLock = new object();
        /// <summary>
        /// In every sample table, Item1 is the token name and Item2 is the text to place between
        /// brackets. Entries that take no parameters simply repeat the name as Item2.
        /// </summary>
        private static Tuple<string, string>[] _commonTokens = new Tuple<string, string>[]{
            new Tuple<string, string>(DomainPartitionPath, DomainPartitionPath),
            new Tuple<string, string>(DomainPartitionName, DomainPartitionName),
            new Tuple<string, string>(DomainPartitionListName, DomainPartitionListName),
            new Tuple<string, string>(DomainPartitionPathListName, DomainPartitionPathListName),
            new Tuple<string, string>(DomainPartitionLabel, DomainPartitionLabel),

            new Tuple<string, string>(DomainLabel, DomainLabel),

            new Tuple<string, string>(DomainTimeZoneAbbreviated, DomainTimeZoneAbbreviated),
            new Tuple<string, string>(DomainTimeZoneLong, DomainTimeZoneLong),
            new Tuple<string, string>(DomainTimeZoneShort, DomainTimeZoneShort),

            new Tuple<string, string>(PartitionTimeZoneAbbreviated, PartitionTimeZoneAbbreviated),
            new Tuple<string, string>(PartitionTimeZoneLong, PartitionTimeZoneLong),
            new Tuple<string, string>(PartitionTimeZoneShort, PartitionTimeZoneShort),

            new Tuple<string, string>(CurrentTimeZoneAbbreviated, CurrentTimeZoneAbbreviated),
            new Tuple<string, string>(CurrentTimeZoneLong, CurrentTimeZoneLong),
            new Tuple<string, string>(CurrentTimeZoneShort, CurrentTimeZoneShort),
            new Tuple<string, string>(CurrentTime, CurrentTime),

            new Tuple<string, string>(CompanyLogo, CompanyLogo + "(Height=60,Width=60)"),
            new Tuple<string, string>(ProjectLogo, ProjectLogo + "(Height=60,Width=60)"),
            new Tuple<string, string>(Signature, Signature + "(Attribute=<attributepath>" + ",PreSignatureTextPosition=Default,PostSignatureTextPosition=Default)"),

            new Tuple<string, string>(ReportModifiedTimeStamp, ReportModifiedTimeStamp),
            new Tuple<string, string>(UserName, UserName)

        };

        //Date Tokens
        private static Tuple<string, string>[] _dateTokens = new Tuple<string, string>[]{
            new Tuple<string, string>(Date, Date + "(Offset=1)"),
            new Tuple<string, string>(Date, Date + "(Source=Current)"),
            new Tuple<string, string>(Date, Date + "(Source=Current,Offset=1)"),
            new Tuple<string, string>(Date, Date + "(Source=Attribute,Path=<attributepath>)"),
            new Tuple<string, string>(Date, Date + "(Source=Attribute,Path=<attributepath>,Format=\"MMMM d, yyyy\")")
        };

        //Currency Tokens
        private static Tuple<string, string>[] _currencyTokens = new Tuple<string, string>[]{
            new Tuple<string, string>(Currency, Currency + "(Value=100.0)"),
            new Tuple<string, string>(Currency, Currency + "(Attribute=<attributepath>)")
        };

        //Number Tokens
        private static Tuple<string, string>[] _numberTokens = new Tuple<string, string>[]{
            new Tuple<string, string>(Number, Number + "(Value=100.0)"),
            new Tuple<string, string>(Number, Number + "(Source=Attribute,Attribute=<attributepath>)"),
            new Tuple<string, string>(Number, Number + "(Source=Attribute,Attribute=<attributepath>,Format=\"D\")")
        };

        /// <summary>
        /// A value containing spaces needs no quotes, because getTokenParameters splits only on
        /// commas outside quotes. True=true value therefore yields key "true" with value "true
        /// value". Likewise, the quoted Format="MMMM d, yyyy" in the date samples keeps its comma
        /// inside the value and has its quotes stripped.
        /// </summary>
        private static Tuple<string, string>[] _booleanTokens = new Tuple<string, string>[]{
            new Tuple<string, string>(Boolean, Boolean + "(Source=Attribute,Path=<attributePath>)"),
            new Tuple<string, string>(Boolean, Boolean + "(Source=Attribute,Path=<attributepath>,True=true value,False=false value)")
        };

        /// <summary>
        /// For [StartTable(Name=x,Source=Attribute,Path=y,RowsInHeader=1)], the parser produces
        /// four parameters keyed name, source, path and rowsinheader. [EndTable] parses to a name
        /// with an empty parameter dictionary.
        /// </summary>
        private static Tuple<string, string>[] _tableTokens = new Tuple<string, string>[]{
            new Tuple<string, string>(StartTable, StartTable + "(Name=<name>,Source=Attribute,Path=<attributepath>,RowsInHeader=1)"),
            new Tuple<string, string>(EndTable, EndTable)
        };

        /// <summary>
        /// Start/End pairs for a list and for its content, empty and header templates; only
        /// StartList takes parameters.
        /// </summary>
        private static Tuple<string, string>[] _listTokens = new Tuple<string, string>[]{
            new Tuple<string, string>(StartList, StartList + "(Name=<name>,Source=Attribute,Path=<attributepath>)"),
            new Tuple<string, string>(StartContentTemplate, StartContentTemplate),
            new Tuple<string, string>(EndContentTemplate, EndContentTemplate),
            new Tuple<string, string>(StartEmptyTemplate, StartEmptyTemplate),
            new Tuple<string, string>(EndEmptyTemplate, EndEmptyTemplate),
            new Tuple<string, string>(StartContentHeaderTemplate, StartContentHeaderTemplate),
            new Tuple<string, string>(EndContentHeaderTemplate, EndContentHeaderTemplate),
            new Tuple<string, string>(EndList, EndList)
        };

        private static Tuple<string, string>[] _partTokens = new Tuple<string, string>[]{
            new Tuple<string, string>(TemplateTable, TemplateTable + "(Name=<app>.<partname>,Source=Attribute,Path=<attributepath>)"),
            new Tuple<string, string>(TemplateList, TemplateList + "(Name=<app>.<partname>,Source=Attribute,Path=<attributepath>)")
        };

        /// <summary>
        /// Stays null until AllTokens is first read, after which the built list is reused.
        /// </summary>
        private static List<Tuple<string, string>> _allTokens = null;
    }
}
