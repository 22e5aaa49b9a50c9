// Stands in for the installer/updater library squirrel.windows (not served by any package feed here):
// only the members the launcher calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Squirrel
{
    /// <summary>
    /// One line of a RELEASES file: "SHA1 FileName Size", where the file name is
    /// "&lt;package&gt;-&lt;version&gt;[-full|-delta].nupkg".
    /// </summary>
    public class ReleaseEntry
    {
        private static readonly Regex lineRegex = new Regex(@"^\s*([0-9a-fA-F]{40})\s+(\S+)\s+(\d+)\s*$");
        private static readonly Regex fileNameRegex = new Regex(@"^(?<name>.+?)-(?<version>\d+(\.\d+){1,3})(-[0-9A-Za-z.]+?)??(?<delta>-delta)?(-full)?\.nupkg$", RegexOptions.IgnoreCase);

        public string SHA1 { get; private set; }
        public string Filename { get; private set; }
        public long Filesize { get; private set; }
        public string PackageName { get; private set; }
        /// <summary>
        /// In this stub, Version is a System.Version built only from the numeric part of the file
        /// name, so a pre-release tag such as -beta is matched by fileNameRegex and then dropped.
        /// squirrel.windows gives a semantic version that keeps the tag.
        /// </summary>
        public Version Version { get; private set; }
        public bool IsDelta { get; private set; }

        public static ReleaseEntry ParseReleaseEntry(string entry)
        {
            var line = lineRegex.Match(entry);
            if (!line.Success)
                throw new FormatException("Invalid release entry: " + entry);

            var fileName = line.Groups[2].Value;
            var name = fileNameRegex.Match(Path.GetFileName(fileName));
            if (!name.Success)
                throw new FormatException("Invalid release file name: " + fileName);

            return new ReleaseEntry
            {
                SHA1 = line.Groups[1].Value.ToUpperInvariant(),
                Filename = fileName,
                Filesize = long.Parse(line.Groups[3].Value, CultureInfo.InvariantCulture),
                PackageName = name.Groups["name"].Value,
                Version = Version.Parse(name.Groups["version"].Value),
                IsDelta = name.Groups["delta"].Success,
            };
        }

        /// <summary>
        /// Reads every non-empty line of a RELEASES file.
        /// </summary>
        public static List<ReleaseEntry> ParseReleaseFile(string fileContents)
        {
            return (fileContents ?? string.Empty)
                .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(line => line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
                .Select(ParseReleaseEntry)
                .ToList();
        }

        public string EntryAsString
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", SHA1, Filename, Filesize); }
        }
    }
}
