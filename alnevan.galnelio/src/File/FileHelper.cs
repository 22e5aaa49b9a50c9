/*
 * Builds query-string URLs for a domain resource service and converts files between FileItem
 * objects and Entity objects with CurrentFile and SaveFile sub-entities. Most public Create…Uri
 * methods derive a base URI from the session's service version with createResourceUri and then
 * call buildUri. buildUri picks a template by FileItemUriType, escapes the session token and share
 * id, encodes '+' in the domain key, and fills the shared placeholders; page, quality, start
 * position and resource name are filled by the public caller afterward. Reading goes from
 * GetCurrentFileItemFromFileEntity to GetFileItemFromFileDataEntity, and writing goes through
 * GetSaveFileEntityFromFileItem; the CreateNewFileEntity methods combine the two to copy a file's
 * name and data. The remaining members check extensions against three static lists, build storage
 * and markup paths, and convert size strings in multiples of 1024.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.report;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Keeps no state between calls. Members work from their arguments, the session passed in, the
    /// static extension lists, the constant URL templates, and DomainResourceServiceFactory's
    /// rewrite settings read in buildUri.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Characters rejected by FileNameIsValid and listed by FileNameUnsupportedCharactersLabel.
        /// Adding a character here changes both the check and the label text.
        /// </summary>
        public static readonly string FileNameUnsupportedCharacters = "\\/:*?<>|";
        /// <summary>
        /// Extensions for which IsMarkupEnabled returns true. Lookups lower-case the file's
        /// extension and compare it exactly, so entries must stay lowercase and have no leading
        /// dot: an extension 'PDF' matches 'pdf', but '.pdf' does not.
        /// </summary>
        private static readonly string[] _supportedMarkupFileTypes = new string[] { "doc", "docm", "xls", "ppt", "pdf", "000", "906", "907", "bmp", "cal", "ccz", "cg4", "cgm", "cit", "cmi", "mi", "dcx", "dft", "dg", "dgn", "dgn7", "dif", "dwf", "dwg", "dx", "dxf", "edc", "edm", "ftk", "g3", "g4", "gp4", "igs", "iso", "jpg", "jpeg", "mil", "mot", "mvs", "pcx", "plt", "prt", "ps", "rlc", "rle", "rnl", "slddrw", "tif", "tiff", "dsn", "txt", "png", "hgl", "apx", "gif", "cc", "psd", "isf", "stl", "vrl", "sldprt", "3ds", "docx", "pptx", "pptm", "xlsx", "xlsm", "mpp", "vsd" };
        /// <summary>
        /// Extensions checked by IsFullTextIndexable. The same rule applies as for the markup list:
        /// lowercase entries, no leading dot, exact match.
        /// </summary>
        private static string[] _supportedIFilterFileTypes = new string[] { "ans" , "asc" , "cmd" , "css" , "csv" , "def" , "doc" , "docm" , "docx" , "dot" , "dotx" , "dwg" , "dwf" , "hta" , "htm" , "html" , "ics" , "inc" , "ini" , "msg" , "odt" , "one" , "pdf" , "ppt" , "pptx" , "rtf" , "txt" , "vsd" , "xls" , "xlsm" , "xlsx" , "xml" , "xsd" , "xsl"};
        /// <summary>
        /// Extensions accepted by IsSupportedRenderFileType and returned by
        /// GetSupportedRenderFileTypes. The getter returns this array itself, so a caller that
        /// writes into the returned array changes what the check accepts from then on.
        /// </summary>
        private static string[] _netItExtensions = new string[] { "pdf", "doc", "docx", "docm", "rtf", "xls", "xlsx", "xlsm", "xlw", "ppt", "pptx", "pptm", "pps", "ppsx", "vsd", "vdx", "mpp", "xps", "pcd", "000", "906", "907", "bmp", "cal", "ccz", "cg4", "cgm", "cit", "cmi", "mi", "dcx", "dft", "dg", "dgn", "dgn7", "dif", "dwf", "dwfx", "dwg", "dx", "dxf", "edc", "edm", "ftk", "g3", "g4", "gp4", "igs", "iso", "jpg", "jpeg", "mil", "mot", "mvs", "pcx", "plt", "prt", "ps", "rlc", "rle", "rnl", "slddrw", "tif", "tiff", "dsn", "txt", "png", "hgl", "idw", "axp", "gif", "cc", "psd", "stl", "vrl", "sldprt", "3ds", "asm", "isf", "iam", "sat", "xgl", "zgl", "hsf", "neu", "sat", "icf", "i3f", "iges", "sid", "sldprt", "sldasm", "wrl", "ipt", "par", "psm", "emf", "wmf", "arx", "eps", "icd", "cgmct", "cgmt", "dc", "dls", "dsf", "dsn", "grp", "mcs", "mrk", "m3r", "mvp", "ref", "res", "tg4", "xdl", "ics", "stp", "step", "csf", "jp2", "jpm", "hpgl"};
        public static string FileNameUnsupportedCharactersLabel
        {
            // Appends each unsupported character followed by a space. The current set gives
            // backslash, slash, colon, asterisk, question mark, less-than, greater-than and pipe,
            // each separated by a space, with one trailing space after the pipe.
            get
            {
                char[] badChars = FileNameUnsupportedCharacters.ToCharArray();
                StringBuilder badCharsWithSpace = new StringBuilder();
                foreach (char badChar in badChars)
                {
                    badCharsWithSpace.Append(badChar.ToString() + " ");
                }
                return badCharsWithSpace.ToString();
            }
        }
        #region Create URI methods
        // Change #resourceUri based on Web.config Urlrewrite info.
        private static string buildUri(
            int serviceVersion, long cluster, FileItemUriType uriType, Guid fileGuid, string resourceUri,
            string sessionToken, string domainShareId, string domainKey, 
            ResourceContext resourceContext, ResourceFormat resourceFormat, string timeStampString = null)
        {
            // Uri.EscapeDataString percent-encodes reserved characters, so '/' becomes %2F, '='
            // becomes %3D and '+' becomes %2B, and the token cannot break up the query string.
            // EscapeDataString throws on null, so every caller needs a session token.
            string escapedSessionToken = Uri.EscapeDataString(sessionToken);
            string escapedShareId = domainShareId;
            // The share id is escaped only when it has text. A null share id stays null, and
            // string.Replace with a null replacement deletes the placeholder, which gives
            // 'domainShareId=&' in the URL. An empty share id produces the same result.
            if (!string.IsNullOrEmpty(domainShareId))
            {
                escapedShareId = Uri.EscapeDataString(domainShareId);
            }
            // When rewriting is enabled, the configured key text is swapped for its value anywhere
            // in the base URI before templating. This also applies to resourceUri values passed in
            // directly by CreateGetBaxUri, CreateBaxUpdateUri and the explicit-value
            // CreateBinaryUri.
            if (DomainResourceServiceFactory.UrlRewritingEnabled)
            {
                resourceUri = resourceUri.Replace(DomainResourceServiceFactory.UrlRewritePath.Key, DomainResourceServiceFactory.UrlRewritePath.Value);
            }

            //replace spacial url Characters of domain key.
            domainKey = replaceSpecialURLCharacters(domainKey);

            // Chooses the template for the requested kind and fills the placeholders that template
            // shares with the others. Replace ignores placeholders a template lacks. Placeholders
            // not filled here ({page}, {quality}, {startPosition}, {resourceName}) stay in the
            // returned string for the public caller to replace.
            switch (uriType)
            {
                case FileItemUriType.Binary:
                    // Example: base B, GUID g and cluster 3 give
                    // 'B/Get?resourceGuid=g&…&cluster=3'. Enum arguments are written by name, so
                    // the context appears as resourceContext=Domain.
                    return FileHelper._binaryUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{resourceFormat}", resourceFormat.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.Bfx:
                    // Has the same slots as Binary but targets GetBfx. CreateBfxUri always passes
                    // ResourceFormat.Pdf into it.
                    return _bfxUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{resourceFormat}", resourceFormat.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.GetBax:
                    // GetBax read URL. The format comes from the caller of CreateGetBaxUri rather
                    // than a fixed value.
                    return _getBaxUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{resourceFormat}", resourceFormat.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.UpdateBax:
                    // The only case that fills {timeStamp}. The timestamp text is inserted
                    // unescaped. When it is null, as with the optional default, Replace removes
                    // the placeholder and leaves 'timeStamp=&'.
                    return _updateBaxUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{resourceFormat}", resourceFormat.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString())
                        .Replace("{timeStamp}", timeStampString);
                case FileItemUriType.Download:
                    // Used by both CreateDownloadUri overloads. The format is Default unless the
                    // three-argument overload supplies another one.
                    return FileHelper._downloadUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{resourceFormat}", resourceFormat.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.PageView:
                    // The page template has no resourceFormat slot, so the format argument has no
                    // effect. {page} and {quality} stay in the string for CreatePageViewUri to
                    // fill.
                    return FileHelper._pageViewUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.QuickViewPage:
                    // Like PageView but with only a {page} slot, which CreateQuickViewPageViewUri
                    // fills.
                    return FileHelper._quickViewPageUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.ReportPage:
                    // The GUID here is the report's, passed in by CreateReportPageViewUri, which
                    // also fills {page} afterward.
                    return FileHelper._reportPageUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.FilePdfDocument:
                    // Printable-document URL for a file. It has no format or page slot, so only
                    // the shared values are filled.
                    return FileHelper._filePdfUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.ReportPdfDocument:
                    // Report PDF export keyed by the report GUID.
                    return FileHelper._reportPdfUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.ReportExcelDocument:
                    // Report Excel export. The 2007 case below differs only in the endpoint named
                    // in its template.
                    return FileHelper._reportExcelUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.ReportExcel2007Document:
                    return FileHelper._reportExcel2007UriFormat
                    .Replace("{resourceUri}", resourceUri)
                    .Replace("{resourceGuid}", fileGuid.ToString())
                    .Replace("{domainKey}", domainKey)
                    .Replace("{domainShareId}", escapedShareId)
                    .Replace("{resourceContext}", resourceContext.ToString())
                    .Replace("{sessionToken}", escapedSessionToken)
                    .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.ReportCsvDocument:
                    // CSV report export. It has the same slots as the other report document
                    // templates.
                    return FileHelper._reportCsvUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.DownloadChunk:
                    // {startPosition} stays in the string until CreateDownloadChunkUri replaces it
                    // with the requested offset.
                    return _downloadChunkUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.DownloadZip:
                    // The zip template has no resourceGuid or resourceContext slot, so the
                    // Guid.Empty and context passed in are dropped. {resourceName} is filled
                    // afterward by CreateDownloadZipUri.
                    return FileHelper._downloadZipUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{domainKey}", domainKey)
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.DownloadZipChunk:
                    // The zip-chunk template carries the file GUID but no context slot.
                    // {startPosition} is filled afterward by CreateDownloadZipChunkUri.
                    return _downloadZipChunkUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString());
                case FileItemUriType.FileThumbnail:
                    // Here the format argument fills {thumbnailSize} instead of {resourceFormat},
                    // written by enum name, for example thumbnailSize=LargeThumbnail.
                    return FileHelper._fileThumbnailUriFormat
                        .Replace("{resourceUri}", resourceUri)
                        .Replace("{resourceGuid}", fileGuid.ToString())
                        .Replace("{domainKey}", domainKey)
                        .Replace("{domainShareId}", escapedShareId)
                        .Replace("{resourceContext}", resourceContext.ToString())
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{thumbnailSize}", resourceFormat.ToString())
                        .Replace("{cluster}", cluster.ToString());
                // Each declared FileItemUriType value has a case above, so this branch runs only
                // for a number cast to the enum that it does not declare.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a GetBfx URL for the file in the session's domain, always asking for the Pdf
        /// format. It returns null for a null file. The session must be non-null, because its
        /// fields are read directly.
        /// </summary>
        public static string CreateBfxUri(FileItem fileItem, SessionInstance session)
        {
            if (fileItem == null)
            {
                return null;
            }
               
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.Bfx, fileItem.Guid, resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Pdf);
            return uri;
        }

        /// <summary>
        /// For callers that already hold the session values. The domain key, share id, token and
        /// resourceUri are used as given instead of being read from a SessionInstance, so the
        /// caller decides the base URI.
        /// </summary>
        public static string CreateGetBaxUri(int serviceVersion, long cluster, FileItem fileItem, string domainKey, string domainShareId, string sessionToken, string resourceUri, ResourceFormat resourceFormat)
        {
            if (fileItem == null)
            {
                return null;
            }
            string uri = FileHelper.buildUri(serviceVersion, cluster, FileHelper.FileItemUriType.GetBax, fileItem.Guid, resourceUri, sessionToken, domainShareId, domainKey,
                ResourceContext.Domain, resourceFormat);
            return uri;
        }

        /// <summary>
        /// Same as CreateGetBaxUri but targets UpdateBax and adds the timestamp string, which
        /// buildUri inserts unescaped.
        /// </summary>
        public static string CreateBaxUpdateUri(int serviceVersion, long cluster, FileItem fileItem, string domainKey, string domainShareId, string sessionToken, string resourceUri, string timeStampString, ResourceFormat resourceFormat)
        {
            if (fileItem == null)
            {
                return null;
            }
            string uri = FileHelper.buildUri(serviceVersion, cluster, FileHelper.FileItemUriType.UpdateBax, fileItem.Guid, resourceUri, sessionToken, domainShareId, domainKey,
                ResourceContext.Domain, resourceFormat, timeStampString);
            return uri;
        }

        public static string CreateBinaryUri(FileItem fileItem, SessionInstance session)
        {
            return FileHelper.CreateBinaryUri(fileItem, session, ResourceFormat.Default);
        }

        /// <summary>
        /// A null file returns null before the session overload is reached. Otherwise the file's
        /// GUID is forwarded with the Domain context.
        /// </summary>
        public static string CreateBinaryUri(FileItem fileItem, SessionInstance session, ResourceFormat resourceFormat)
        {
            if (fileItem == null)
            {
                return null;
            }
            return FileHelper.CreateBinaryUri(session, ResourceContext.Domain, resourceFormat, fileItem.Guid);
        }

        /// <summary>
        /// For callers holding only a GUID. Uses the Domain context and the Default format.
        /// </summary>
        public static string CreateBinaryUri(SessionInstance session, Guid fileGuid)
        {
            return FileHelper.CreateBinaryUri(session, ResourceContext.Domain, ResourceFormat.Default, fileGuid);
        }

        /// <summary>
        /// Explicit-value Binary URL. Unlike the session overloads it never calls
        /// createResourceUri, so resourceUri must already include the service path.
        /// </summary>
        public static string CreateBinaryUri(int serviceVersion, long cluster, FileItem fileItem, string domainKey, string domainShareId, string sessionToken, string resourceUri, ResourceFormat resourceFormat)
        {
            if (fileItem == null)
            {
                return null;
            }
            string uri = FileHelper.buildUri(serviceVersion, cluster, FileHelper.FileItemUriType.Binary, fileItem.Guid, resourceUri, sessionToken, domainShareId, domainKey,
                ResourceContext.Domain, resourceFormat);
            return uri;
        }

        /// <summary>
        /// The session overload that the other session-based CreateBinaryUri forms forward to. It
        /// is the only Create method that lets the caller choose the ResourceContext. Returns null
        /// for a null session.
        /// </summary>
        public static string CreateBinaryUri(SessionInstance session, ResourceContext resourceContext, ResourceFormat resourceFormat, Guid fileGuid)
        {
            if (session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.Binary, fileGuid, resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.CurrentDomainKey, resourceContext, resourceFormat);
            return uri;
        }
        /// <summary>
        /// Both branches end in '/', and every template then appends '/Get…' or a similar path. For
        /// example, version 2 with ServiceUri S gives the base 'S/domainresource/'. A version of 0
        /// or below takes the second branch, like version 1.
        /// </summary>
        private static string createResourceUri(SessionInstance session)
        {
            // We build the URI slightly different depending on the version of the services. Version 1.0 services that come
            // from a passport url are handled differently than passport 2.0 services, and are given the more verbose
            // method.
            if (session.Session.ServiceVersion > 1)
                return string.Format("{0}/{1}/", session.Domain.ServiceUri, "domainresource");
            else
                return string.Format("{0}/{1}/", session.CurrentDomainResourceUri, "DomainResourceService.svc");
        }

        public static string CreateDownloadUri(FileItem fileItem, SessionInstance session)
        {
            return FileHelper.CreateDownloadUri(fileItem, session, ResourceFormat.Default);
        }

        /// <summary>
        /// Returns null when either argument is null. Uses the session's CurrentDomainKey.
        /// </summary>
        public static string CreateDownloadUri(FileItem fileItem, SessionInstance session, ResourceFormat resourceFormat)
        {
            if (fileItem == null || session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.Download, fileItem.Guid, resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, resourceFormat);
            return uri;
        }

        /// <summary>
        /// Needs a non-null session, because its fields are read directly. Unlike the whole-file
        /// download, it takes the key from session.Domain.Key rather than CurrentDomainKey. After
        /// templating, {startPosition} is replaced with the decimal offset; 4096 gives
        /// startPosition=4096.
        /// </summary>
        public static string CreateDownloadChunkUri(FileItem fileItem, SessionInstance session, int startPosition)
        {
            if (fileItem == null)
            {
                return null;
            }

            string resourceUri = createResourceUri(session);

            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.DownloadChunk, fileItem.Guid, resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.Domain.Key, ResourceContext.Domain, ResourceFormat.Default);

            uri = uri.Replace("{startPosition}", startPosition.ToString());
            return uri;
        }

        /// <summary>
        /// Builds a URL for a zip named by resourceName rather than by a file GUID. buildUri leaves
        /// {resourceName} in place, so the name is inserted here after URL-encoding with
        /// StringHelper.UrlEncode. The session must be non-null.
        /// </summary>
        public static string CreateDownloadZipUri(string resourceName, SessionInstance session)
        {
            string resourceUri = createResourceUri(session);

            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.DownloadZip, Guid.Empty, resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.Domain.Key, ResourceContext.Domain, ResourceFormat.Default);

            uri = uri.Replace("{resourceName}", StringHelper.UrlEncode(resourceName));
            return uri;
        }

        /// <summary>
        /// Chunked zip download keyed by the file's GUID. Returns null for a null file, uses
        /// session.Domain.Key, and fills {startPosition} after buildUri returns.
        /// </summary>
        public static string CreateDownloadZipChunkUri(FileItem fileItem, SessionInstance session, int startPosition)
        {
            if (fileItem == null)
            {
                return null;
            }

            string resourceUri = createResourceUri(session);

            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.DownloadZipChunk, fileItem.Guid, resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.Domain.Key, ResourceContext.Domain, ResourceFormat.Default);

            uri = uri.Replace("{startPosition}", startPosition.ToString());
            return uri;
        }

        /// <summary>
        /// Returns null only for a null session; the file's GUID is read directly. page is written
        /// as a decimal number. quality is inserted exactly as passed and is not escaped, so it
        /// must already be URL-safe.
        /// </summary>
        public static string CreatePageViewUri(FileItem fileItem, SessionInstance session, int page, string quality)
        {
            if (session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.PageView, fileItem.Guid, resourceUri, session.CurrentSessionToken, 
                session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            uri = uri.Replace("{page}", page.ToString());
            uri = uri.Replace("{quality}", quality);
            return uri;
        }

        /// <summary>
        /// Encodes '+' as %2B because, in form-encoded query strings, a bare '+' is read as a
        /// space. The Contains check only skips the Replace when there is no '+', and the result is
        /// the same either way.
        /// </summary>
        private static string replaceSpecialURLCharacters(string value)
        {
            if (value.Contains("+"))
            {
                value = value.Replace("+", "%2B");
            }
            return value;
        }
        /// <summary>
        /// Same as CreatePageViewUri but without a quality value. {page} is filled after
        /// templating.
        /// </summary>
        public static string CreateQuickViewPageViewUri(FileItem fileItem, SessionInstance session, int page)
        {
            if (session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.QuickViewPage, fileItem.Guid, resourceUri, session.CurrentSessionToken, 
                session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            uri = uri.Replace("{page}", page.ToString());
            return uri;
        }

        /// <summary>
        /// Report page URL keyed by reportItem.Guid. A null session gives null, and reportItem must
        /// not be null.
        /// </summary>
        public static string CreateReportPageViewUri(ReportItem reportItem, SessionInstance session, int page)
        {
            if (session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.ReportPage, reportItem.Guid, resourceUri, session.CurrentSessionToken, 
                session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            uri = uri.Replace("{page}", page.ToString());
            return uri;
        }

        /// <summary>
        /// Printable-document URL for a file. Returns null only for a null session.
        /// </summary>
        public static string CreateFilePdfDocumentUri(FileItem fileItem, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.FilePdfDocument, fileItem.Guid, resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            return uri;
        }

        /// <summary>
        /// The three report export methods below differ only in the FileItemUriType they pass,
        /// which selects the endpoint in buildUri. Each returns null for a null session and reads
        /// reportItem.Guid directly.
        /// </summary>
        public static string CreateReportPdfDocumentUri(ReportItem reportItem, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.ReportPdfDocument, reportItem.Guid, resourceUri, session.CurrentSessionToken, 
                session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            return uri;
        }

        /// <summary>
        /// Legacy Excel export of the report.
        /// </summary>
        public static string CreateReportExcelDocumentUri(ReportItem reportItem, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.ReportExcelDocument, reportItem.Guid, resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            return uri;
        }

        /// <summary>
        /// This is the same as the method <see cref="CreateReportExcelDocumentUri"/> but will return a .XLSX xml based report download.
        /// </summary>
        public static string CreateReportExcel2007DocumentUri(ReportItem reportItem, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.ReportExcel2007Document, reportItem.Guid, 
                resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            return uri;
        }

        /// <summary>
        /// CSV export of the report.
        /// </summary>
        public static string CreateReportCsvDocumentUri(ReportItem reportItem, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }
            string resourceUri = createResourceUri(session);
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.ReportCsvDocument, reportItem.Guid, resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            return uri;
        }

        /// <summary>
        /// Forwards the file's GUID to the GUID overload. fileItem is read before that overload
        /// checks the session.
        /// </summary>
        public static string CreateFileThumbnailUri(FileItem fileItem, SessionInstance session, ResourceFormat thumbnailSize)
        {
            return FileHelper.CreateFileThumbnailUri(fileItem.Guid, session, thumbnailSize);
        }

        /// <summary>
        /// Returns null for a null session before any URI work is done.
        /// </summary>
        public static string CreateFileThumbnailUri(Guid fileGuid, SessionInstance session, ResourceFormat thumbnailSize)
        {
            if (session == null)
            {
                return null;
            }            
            string resourceUri = createResourceUri(session);

            // Normalises the requested size. SmallThumbnail, MediumThumbnail and LargeThumbnail
            // pass through, and any other format, such as Pdf or Default, becomes MediumThumbnail.
            // The switch always overwrites the initial SmallThumbnail value.
            ResourceFormat resourceFormat = ResourceFormat.SmallThumbnail;
            switch (thumbnailSize)
            {
                case ResourceFormat.SmallThumbnail:
                    resourceFormat = ResourceFormat.SmallThumbnail;
                    break;
                case ResourceFormat.MediumThumbnail:
                    resourceFormat = ResourceFormat.MediumThumbnail;
                    break;
                case ResourceFormat.LargeThumbnail:
                    resourceFormat = ResourceFormat.LargeThumbnail;
                    break;
                default:
                    resourceFormat = ResourceFormat.MediumThumbnail;
                    break;
            }
            string uri = FileHelper.buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileHelper.FileItemUriType.FileThumbnail, fileGuid, resourceUri, session.CurrentSessionToken, session.DomainShareId, 
                session.CurrentDomainKey, ResourceContext.Domain, resourceFormat);
            return uri;
        }

        #endregion

        /// <summary>
        /// Writes the Comments attribute only when there is text. An empty or null comment leaves
        /// the attribute unset rather than clearing it.
        /// </summary>
        public static void SetSaveFileComments(Entity saveFileEntity, string userComments)
        {
            if (!string.IsNullOrEmpty(userComments))
            {
                saveFileEntity.SetValueText("Comments", userComments);
            }
        }

        /// <summary>
        /// True when the name contains none of the unsupported characters, so an empty name passes.
        /// For example, 'a:b.txt' fails on ':' while 'a-b.txt' passes.
        /// </summary>
        public static bool FileNameIsValid(string fileName)
        {
            return fileName.IndexOfAny(FileHelper.FileNameUnsupportedCharacters.ToCharArray()) == -1;
        }

        /// <summary>
        /// These checks upper-case the extension and compare it exactly, returning false for a null
        /// extension. The extension is expected without a dot: 'zip' and 'Zip' match, '.zip' does
        /// not.
        /// </summary>
        public static bool IsZipFile(FileItem file)
        {
            return file.Extension != null && file.Extension.ToUpper() == "ZIP";
        }

        public static bool IsDocxFile(FileItem file)
        {
            return file.Extension != null && file.Extension.ToUpper() == "DOCX";
        }

        /// <summary>
        /// Accepts only doc, docm and docx; other Word-related extensions such as dotx return
        /// false.
        /// </summary>
        public static bool IsMsWordFile(FileItem file)
        {
            return file.Extension != null && (file.Extension.ToUpper() == "DOCX" || file.Extension.ToUpper() == "DOCM" || file.Extension.ToUpper() == "DOC");
        }

        public static bool IsPdfFile(FileItem file)
        {
            return file.Extension != null && file.Extension.ToUpper() == "PDF";
        }

        public static bool IsXlsxFile(FileItem file)
        {
            return file.Extension != null && file.Extension.ToUpper() == "XLSX";
        }

        /// <summary>
        /// Derives the flag from the markup list alone, returning false for a null or empty
        /// extension. fileItem itself must not be null. GetFileItemFromFileDataEntity calls this
        /// after it sets Extension.
        /// </summary>
        public static bool IsMarkupEnabled(FileItem fileItem)
        {
            bool isMarkupEnabled = false;

            if (!string.IsNullOrEmpty(fileItem.Extension))
            {
                isMarkupEnabled = _supportedMarkupFileTypes.Contains(fileItem.Extension.ToLower());
            }

            return isMarkupEnabled;
        }

        /// <summary>
        /// Unlike IsMarkupEnabled, this also returns false for a null file item.
        /// </summary>
        public static bool IsFullTextIndexable(FileItem fileItem)
        {
            bool isFullTextIndexable = false;

            if (fileItem != null && !string.IsNullOrEmpty(fileItem.Extension))
            {
                isFullTextIndexable = _supportedIFilterFileTypes.Contains(fileItem.Extension.ToLower());
            }

            return isFullTextIndexable;
        }

        /// <summary>
        /// Picks the largest unit the size reaches and divides with a right shift, which truncates.
        /// For example, 1,572,864 bytes &gt;&gt; 20 = 1 gives '1 MB', and 1,073,741,823 bytes gives
        /// '1023 MB'. Anything under 1024, including 0 and negative sizes, reports '1 KB'.
        /// </summary>
        public static string GetFormattedSizeOfBytesAsString(long sizeInBytes)
        {
            if (sizeInBytes >= 1073741824) // 1024 * 1024 * 1024
            {
                return (sizeInBytes >> 30).ToString() + " GB";
            }
            else if (sizeInBytes >= 1048576) // 1024 * 1024
            {
                return (sizeInBytes >> 20).ToString() + " MB";
            }
            else if (sizeInBytes >= 1024) // 1024
            {
                return (sizeInBytes >> 10).ToString() + " KB";
            }
            else
            {
                return "1 KB";
            }
        }

        public static long GetFormattedStringAsSizeOfBytes(string sizeAsString)
        {
            sizeAsString = sizeAsString.ToUpper();

            long outLong;
            // Suffixes are tried in the order GB, MB, KB. Text such as 'B' or 'bytes' matches none
            // of them, falls through to the bare-number parse, fails it and returns 0. Formatter
            // output parses back to its truncated value, so '1 KB' gives 1024.
            if (sizeAsString.EndsWith("GB"))
            {
                long.TryParse(sizeAsString.Substring(0, sizeAsString.IndexOf("GB")).Trim(), out outLong);
                return outLong << 30; // 1024 * 1024 * 1024
            }
            if (sizeAsString.EndsWith("MB"))
            {
                long.TryParse(sizeAsString.Substring(0, sizeAsString.IndexOf("MB")).Trim(), out outLong);
                return outLong << 20; // 1024 * 1024
            }
            if (sizeAsString.EndsWith("KB"))
            {
                long.TryParse(sizeAsString.Substring(0, sizeAsString.IndexOf("KB")).Trim(), out outLong);
                return outLong << 10; // 1024
            }
            if (long.TryParse(sizeAsString.Trim(), out outLong))
            {
                return outLong << 10;
            }

            return 0;
        }

        /// <summary>
        /// Maps a batch upload record to a FileItem. The TryParse result is ignored, so an Id that
        /// is not a GUID leaves Guid.Empty. CreatedDateTime is the local time of the conversion,
        /// and FileData holds the record's Preview bytes.
        /// </summary>
        public static FileItem ConvertFileBatchFileToFileItem(SessionInstance session, FileBatchFile fileBatchFile, string batchId)
        {
            Guid guid;
            Guid.TryParse(fileBatchFile.Id, out guid);

            FileItem fileItem = new FileItem
            {
                BatchId = batchId,
                FileName = fileBatchFile.FileName,
                Guid = guid,
                CreatedDateTime = DateTime.Now,
                Size = fileBatchFile.Size,
                FileData = fileBatchFile.Preview
            };

            return fileItem;
        }

        public static string[] GetSupportedRenderFileTypes()
        {
            return _netItExtensions;
        }

        /// <summary>
        /// Treats the attribute value as an EntitySet and returns the first member's CurrentFile
        /// sub-entity. Returns null for a null attribute, a value that is not an EntitySet, or an
        /// empty set. Members after the first are never read.
        /// </summary>
        public static Entity GetCurrentFileEntityFromEntityAttributeSingle(EntityAttribute entityAttribute)
        {
            if (entityAttribute != null)
            {
                EntitySet valueEntitySet = entityAttribute.Value as EntitySet;
                if (valueEntitySet != null && valueEntitySet.Any())
                {
                    return valueEntitySet.First().GetValueEntitySingle("CurrentFile");
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null when the CurrentFile sub-entity is absent. Otherwise builds the FileItem
        /// from it and attaches the outer file entity as FileItem.Entity.
        /// </summary>
        public static FileItem GetCurrentFileItemFromFileEntity(Entity fileEntity)
        {
            Entity fileDataEntity = fileEntity.GetValueEntitySingle("CurrentFile"); // BindPath="CurrentFile" Entity)
            if (fileDataEntity == null)
            {
                return null;
            }

            return GetFileItemFromFileDataEntity(fileEntity, fileDataEntity);
        }

        /// <summary>
        /// Iterator, so nothing runs until enumeration, and a null fileEntity fails at the first
        /// MoveNext rather than at the call. Yields zero to two items, CurrentFile first and then
        /// SaveFile. Both are built with the one-argument overload, so their Entity stays unset.
        /// </summary>
        public static IEnumerable<FileItem> GetFilesFromEntity(Entity fileEntity)
        {
            Entity currentFileDataEntity = fileEntity.GetValueEntitySingle("CurrentFile");
            if (currentFileDataEntity != null)
            {
                yield return FileHelper.GetFileItemFromFileDataEntity(currentFileDataEntity);
            }

            Entity saveFileDataEntity = fileEntity.GetValueEntitySingle("SaveFile");
            if (saveFileDataEntity != null)
            {
                yield return FileHelper.GetFileItemFromFileDataEntity(saveFileDataEntity);
            }
        }

        /// <summary>
        /// Joins StoragePath and FileName with Path.Combine. If FileName is rooted, Path.Combine
        /// returns FileName alone.
        /// </summary>
        public static string GetFileItemFullPath(FileItem fileItem)
        {
            return Path.Combine(fileItem.StoragePath, fileItem.FileName);
        }

        /// <summary>
        /// Swaps the last extension for .pdf: 'plan.v2.dwg' becomes 'plan.v2.pdf' and 'README'
        /// becomes 'README.pdf'. '.hidden' becomes '.pdf', because everything from the last dot is
        /// cut.
        /// </summary>
        public static string GetFileItemPdfFullPath(FileItem fileItem)
        {
            string name = string.Empty;
            if (fileItem.FileName.Contains("."))
            {
                name = fileItem.FileName.Substring(0, fileItem.FileName.LastIndexOf("."));
            }
            else
            {
                name = fileItem.FileName;
            }
            return Path.Combine(fileItem.StoragePath, string.Format("{0}.pdf", name) );
        }

        /// <summary>
        /// Markup PDF path: StoragePath plus '&lt;name&gt;_Markups.pdf', so 'plan.dwg' gives
        /// 'plan_Markups.pdf' inside the storage folder.
        /// </summary>
        public static string GetFileItemPdfMarkupFullPath(FileItem fileItem)
        {
            return FileHelper.getFileItemMarkupFullPathNoExtension(fileItem) + ".pdf";
        }

        /// <summary>
        /// Same base name as the markup PDF path, with the .xps extension instead.
        /// </summary>
        public static string GetFileItemXpsMarkupFullPath(FileItem fileItem)
        {
            return FileHelper.getFileItemMarkupFullPathNoExtension(fileItem) + ".xps";
        }

        /// <summary>
        /// Returns the file name only, with no folder. 'plan.dwg' gives 'plan_Markups.pdf', the
        /// same as the last segment of GetFileItemPdfMarkupFullPath.
        /// </summary>
        public static string GetFileItemMarkupFileName(FileItem fileItem)
        {
            string name = string.Empty;
            if (fileItem.FileName.Contains("."))
            {
                name = fileItem.FileName.Substring(0, fileItem.FileName.LastIndexOf("."));
            }
            else
            {
                name = fileItem.FileName;
            }
            return string.Format(FileHelper._fileItemMarkupFileNameNoExtensionFmt, name) + ".pdf";
        }

        /// <summary>
        /// Shared by the PDF and XPS markup paths. Cuts the name at its last dot, appends
        /// '_Markups' through the format constant, and combines the result with StoragePath.
        /// </summary>
        private static string getFileItemMarkupFullPathNoExtension(FileItem fileItem)
        {
            string name = string.Empty;
            if (fileItem.FileName.Contains("."))
            {
                name = fileItem.FileName.Substring(0, fileItem.FileName.LastIndexOf("."));
            }
            else
            {
                name = fileItem.FileName;
            }
            return Path.Combine(fileItem.StoragePath, string.Format(FileHelper._fileItemMarkupFileNameNoExtensionFmt, name));
        }

        /// <summary>
        /// Keeps the name up to and including the last dot and appends the new extension, so
        /// fileExtension must have no dot. ('plan.dwg', 'pdf') gives 'plan.pdf', while '.pdf' would
        /// give 'plan..pdf'. A name without a dot gets '.' plus the extension appended.
        /// </summary>
        public static string FileItemFullPathWithExtension(FileItem fileItem, string fileExtension)
        {
            string name = string.Empty;
            if (fileItem.FileName.Contains("."))
            {
                name = fileItem.FileName.Substring(0, fileItem.FileName.LastIndexOf(".") + 1) + fileExtension;
            }
            else
            {
                name = fileItem.FileName + "." + fileExtension;
            }
            return Path.Combine(fileItem.StoragePath, name);
        }

        /// <summary>
        /// Reads each attribute of the file data entity by name, using defaults where a value may
        /// be missing: Guid.Empty, Version 1, Size 0, and DateTime.MinValue for dates. Entity is
        /// left unset; the two-argument overload adds it.
        /// </summary>
        public static FileItem GetFileItemFromFileDataEntity(Entity fileDataEntity)
        {
            FileItem fileItem = new FileItem();

            // VersionId comes from the data entity's key, so the entity must carry a key.
            fileItem.VersionId = fileDataEntity.Key.Id;

            EntityAttribute fileIdAttribute = fileDataEntity.GetAttribute("FileId");
            // FileId is read only when the attribute exists and has a value; otherwise the
            // FileItem keeps its default.
            if (fileIdAttribute != null && !fileIdAttribute.IsEmpty())
            {
                fileItem.FileId = fileDataEntity.GetValueInteger("FileId");
            }

            fileItem.Guid = fileDataEntity.GetValueGuid("Guid", Guid.Empty);	// BindPath="Guid" ResourceFormat="Guid"
            fileItem.Version = (int)fileDataEntity.GetValueInteger("Version", 1);	// BindPath="Version" DefaultValue="1"
            fileItem.FileName = fileDataEntity.GetValueText("FileName");	// BindPath="FileName"
            fileItem.Extension = fileDataEntity.GetValueText("Extension"); // BindPath="Extension"
            // An empty HasMarkups reads as false. The empty check comes first because
            // GetValueBoolean is called here without a default.
            fileItem.HasMarkup = !fileDataEntity.IsValueEmpty("HasMarkups") && fileDataEntity.GetValueBoolean("HasMarkups");

            fileItem.CreatedByDisplayName = fileDataEntity.GetValueText("CreatedByDisplayName");	// BindPath="CreatedByDisplayName"
            fileItem.CreatedDateTime = fileDataEntity.GetValueDateTime("CreatedDateTime", DateTime.MinValue);

            fileItem.Size = fileDataEntity.GetValueInteger("SizeInBytes", 0);
            // An empty PreviewStatusId maps to enum value 0. A stored number is cast directly,
            // even one that PreviewStatus does not name.
            fileItem.PreviewStatus = (PreviewStatus)(fileDataEntity.IsValueEmpty("PreviewStatusId") ? 0 : fileDataEntity.GetValueInteger("PreviewStatusId"));	// BindPath="PreviewStatusId"

            fileItem.ViewName = fileDataEntity.GetValueText("ViewName");
            fileItem.ReportName = fileDataEntity.GetValueText("ReportName");

            // Must stay after the Extension assignment above, because the flag is derived from the
            // extension.
            fileItem.MarkupEnabled = FileHelper.IsMarkupEnabled(fileItem);

            // PageCount is 0 when the attribute is empty.
            fileItem.PageCount = fileDataEntity.IsValueEmpty("PageCount") ? 0 : fileDataEntity.GetValueInteger("PageCount");

            fileItem.BoxETag = fileDataEntity.GetValueText("BoxETag");
            fileItem.PlanGridETag = fileDataEntity.GetValueText("PlanGridETag");
            fileItem.FieldWireETag = fileDataEntity.GetValueText("FieldWireETag");

            // BatchId may not exist in the cases of the Render and Version service calls
            string batchId =  fileDataEntity.GetValueText("BatchId");	// BindPath="BatchId"
            // Assigned only when the text is non-empty, so the FileItem's own default is kept
            // otherwise.
            if (!string.IsNullOrEmpty(batchId))
            {
                fileItem.BatchId = batchId;
            }

            // FileData arrives as Base64 text. It is decoded only when present, and a null decode
            // result leaves FileData at its default.
            string fileDataAsString = fileDataEntity.GetValueUnlimitedText("FileData");	// BindPath="FileData" Encoding="Base64"
            if (!string.IsNullOrEmpty(fileDataAsString))
            {
                byte[] fileData = Base64.Decode(fileDataAsString);
                if (fileData != null)
                {
                    fileItem.FileData = fileData;
                }
            }

            // The markup file is stored as a nested file entity. GetCurrentFileItemFromFileEntity
            // reads its CurrentFile and calls back into this method, so nested markup files are
            // read to any depth. Only the first MarkupFile entity is used, and a markup entity
            // without CurrentFile leaves MarkupFile null.
            Entity markupFileEntity = fileDataEntity.GetValueEntityFirst("MarkupFile");
            if (markupFileEntity != null)
            {
                fileItem.MarkupFile = FileHelper.GetCurrentFileItemFromFileEntity(markupFileEntity);
            }

            EntitySet commentEntitySet =fileDataEntity.GetValueEntity("Comments"); // BindPath="Comments"
            // Appends each comment entity's Comment text in set order, null or empty text
            // included. The FileItem's Comments list must already exist, because Add is called on
            // it directly.
            if (commentEntitySet != null && commentEntitySet.Any())
            {
                foreach (Entity commentEntity in commentEntitySet)
                {
                    string comment = commentEntity.GetValueUnlimitedText("Comment"); // BindPath="Comment"
                    fileItem.Comments.Add(comment);
                }
            }
            // Contributor is kept as the raw entity rather than being mapped to another type.
            fileItem.Contributor = fileDataEntity.GetValueEntitySingle("Contributor");

            fileItem.ContributionDateTime = fileDataEntity.GetValueDateTime("ContributionDateTime", DateTime.MinValue);

            return fileItem;
        }

        /// <summary>
        /// Same mapping, with the owning file entity attached. GetCurrentFileItemFromFileEntity
        /// relies on this overload.
        /// </summary>
        public static FileItem GetFileItemFromFileDataEntity(Entity fileEntity, Entity fileDataEntity)
        {
            FileItem fileItem = FileHelper.GetFileItemFromFileDataEntity(fileDataEntity);
            fileItem.Entity = fileEntity;
            return fileItem;
        }

        /// <summary>
        /// Builds a new alnevan_File entity whose SaveFile attribute holds an alnevan_SaveFile
        /// entity filled from the FileItem. FileName, PageCount, PreviewStatusId and
        /// PortableViewFileInstance are always written. Other attributes are written only when the
        /// FileItem holds a non-empty or non-default value, so unset fields are left out.
        /// </summary>
        public static Entity GetSaveFileEntityFromFileItem(FileItem fileItem, EntityKey fileEntityKey = null)
        {
            Entity saveFileEntity = new Entity("alnevan_Core.alnevan_SaveFile");

            // FileName is flagged Modified. PageCount and PreviewStatusId below are set without
            // changing their DataState.
            saveFileEntity.SetValueText("FileName", fileItem.FileName).DataState = DataState.Modified;

            saveFileEntity.SetValueInteger("PageCount", fileItem.PageCount);

            saveFileEntity.SetValueInteger("PreviewStatusId", (long)fileItem.PreviewStatus);
            if (!string.IsNullOrEmpty(fileItem.BatchId))
            {
                // BatchId is a string on FileItem but a GUID attribute here. new Guid throws
                // FormatException for text that is not a GUID.
                saveFileEntity.SetValueGuid("BatchId", new Guid(fileItem.BatchId)).DataState = DataState.Modified;
            }

            if (fileItem.FileData != null)
            {
                // File bytes are sent as Base64 text, the reverse of the decode in
                // GetFileItemFromFileDataEntity.
                string fileDataBase64 = Base64.Encode(fileItem.FileData);
                saveFileEntity.SetValueUnlimitedText("FileData", fileDataBase64);
            }

            if (!string.IsNullOrEmpty(fileItem.ViewName))
            {
                saveFileEntity.SetValueText("ViewName", fileItem.ViewName).DataState = DataState.Modified;
            }
            if (!string.IsNullOrEmpty(fileItem.ReportName))
            {
                saveFileEntity.SetValueText("ReportName", fileItem.ReportName).DataState = DataState.Modified;
            }
            if (!string.IsNullOrEmpty(fileItem.SaveAction))
            {
                saveFileEntity.SetValueText("SaveAction", fileItem.SaveAction).DataState = DataState.Modified;
            }
            if (!string.IsNullOrEmpty(fileItem.ActionIdList))
            {
                saveFileEntity.SetValueText("ActionIdList", fileItem.ActionIdList).DataState = DataState.Modified;
            }

            if (!string.IsNullOrEmpty(fileItem.CreatedByDisplayName))
            {
                saveFileEntity.SetValueText("CreatedByDisplayName", fileItem.CreatedByDisplayName).DataState = DataState.Modified;
            }

            // DateTime.MinValue and Guid.Empty mean 'not set', matching the defaults used when
            // reading.
            if (fileItem.CreatedDateTime != DateTime.MinValue)
            {
                saveFileEntity.SetValueDateTime("CreatedDateTime", fileItem.CreatedDateTime).DataState = DataState.Modified;
            }
            if (fileItem.CreatedByPersonId != Guid.Empty)
            {
                saveFileEntity.SetValueGuid("CreatedByPersonId", fileItem.CreatedByPersonId).DataState = DataState.Modified;
            }

            // Each markup becomes an alnevan_PdfMarkup entity holding the target file GUID as text
            // and the markup data. The whole set is assigned to the Markups attribute at once.
            if (fileItem.Markups != null && fileItem.Markups.Any())
            {
                EntitySet savePdfMarkupEntitySet = new EntitySet();
                foreach (FileMarkup fileItemMarkup in fileItem.Markups)
                {
                    // PdfMarkup
                    Entity savePdfMarkupEntity = new Entity("alnevan_Core.alnevan_PdfMarkup");
                    savePdfMarkupEntity.SetValueText("FileGuid", fileItemMarkup.FileGuid.ToString());
                    savePdfMarkupEntity.SetValueUnlimitedText("Markup", fileItemMarkup.Data);
                    savePdfMarkupEntitySet.AddEntity(savePdfMarkupEntity);
                }
                saveFileEntity.SetValueEntity("Markups", savePdfMarkupEntitySet).DataState = DataState.Modified;
            }

            if (fileItem.MarkupFile != null)
            {
                // MarkupFile is handed over as a FileItem through SetValueFile rather than being
                // converted here.
                saveFileEntity.SetValueFile("MarkupFile", fileItem.MarkupFile).DataState = DataState.Modified;
            }

            if (fileItem.SourceEntityKey != null)
            {
                saveFileEntity.SetValueText("SourceEntityKey", fileItem.SourceEntityKey.ToString()).DataState = DataState.Modified;
            }

            // Only the first comment is written, and only when it is non-empty; later comments in
            // the list are dropped.
            if (fileItem.Comments.Any())
            {
                SetSaveFileComments(saveFileEntity, fileItem.Comments.First());
            }

            if (fileItem.Contributor != null)
            {
                saveFileEntity.SetValueEntity("Contributor", fileItem.Contributor).DataState = DataState.Modified;
            }
            if (fileItem.ContributionDateTime != DateTime.MinValue)
            {
                saveFileEntity.SetValueDateTime("ContributionDateTime", fileItem.ContributionDateTime).DataState = DataState.Modified;
            }
            Entity newFileEntity = new Entity("alnevan_Core.alnevan_File");
            // Without a key the File entity is new. Passing a key ties the save to that existing
            // File entity.
            if (fileEntityKey != null)
            {
                newFileEntity.Key = fileEntityKey;
            }
            newFileEntity.SetValueInteger("PortableViewFileInstance", fileItem.PortableViewFileInstance);
            EntityAttribute saveFileEntityAttribute = newFileEntity.SetValueEntity("SaveFile", saveFileEntity);

            // Flags the SaveFile attribute itself as Include and Modified, separate from the
            // states set on the attributes inside it.
            saveFileEntityAttribute.DefaultMode = DefaultModeType.Include;
            saveFileEntityAttribute.DataState = DataState.Modified;

            return newFileEntity;
        }

        /// <summary>
        /// Copies each file entity, in order, through CreateNewFileEntityFromFileEntity. The result
        /// holds new File entities without keys that carry only name and data. Returns null for a
        /// null set.
        /// </summary>
        public static EntitySet CreateNewFileEntitySetFromFileEntitySet(EntitySet fileEntitySet)
        {
            if (fileEntitySet == null)
            {
                return null;
            }
            EntitySet newFileEntitySet = new EntitySet();
            foreach (Entity fileEntity in fileEntitySet)
            {
                Entity newFileEntity = FileHelper.CreateNewFileEntityFromFileEntity(fileEntity);
                newFileEntitySet.AddEntity(newFileEntity);
            }

            return newFileEntitySet;
        }

        /// <summary>
        /// Copies only the current version's FileName and FileData into a fresh FileItem, so page
        /// count, preview status, batch, markups and comments are not carried over, and the result
        /// has no key. Returns null for a null entity or for one without CurrentFile.
        /// </summary>
        public static Entity CreateNewFileEntityFromFileEntity(Entity fileEntity)
        {
            if (fileEntity == null)
            {
                return null;
            }
            FileItem currentFileItem = FileHelper.GetCurrentFileItemFromFileEntity(fileEntity);
            if (currentFileItem == null)
            {
                return null;
            }

            FileItem newFileItem = new FileItem
            {
                FileData = currentFileItem.FileData,
                FileName = currentFileItem.FileName
            };

            Entity newFileEntity = FileHelper.GetSaveFileEntityFromFileItem(newFileItem);

            return newFileEntity;
        }

        /// <summary>
        /// Case-insensitive by lower-casing the argument, which must be non-null and have no dot.
        /// 'DWG' matches; '.dwg' does not.
        /// </summary>
        public static bool IsSupportedRenderFileType(string fileExtension)
        {
            return _netItExtensions.Contains(fileExtension.ToLower());
        }

        #region Constant/ReadOnly Fields

        /// <summary>
        /// Query-string templates for buildUri. Each {name} is a literal placeholder swapped by
        /// string.Replace, not string.Format, so renaming one requires changing the matching
        /// Replace in buildUri or in the public caller.
        /// </summary>
        private const string _binaryUriFormat = "{resourceUri}/Get?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&resourceFormat={resourceFormat}&sessionToken={sessionToken}&cluster={cluster}";
        private const string _bfxUriFormat = "{resourceUri}/GetBfx?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&resourceFormat={resourceFormat}&sessionToken={sessionToken}&cluster={cluster}";
        private const string _getBaxUriFormat = "{resourceUri}/GetBax?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&resourceFormat={resourceFormat}&sessionToken={sessionToken}&cluster={cluster}";
        private const string _updateBaxUriFormat = "{resourceUri}/UpdateBax?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&resourceFormat={resourceFormat}&sessionToken={sessionToken}&timeStamp={timeStamp}&cluster={cluster}";
        private const string _downloadUriFormat = "{resourceUri}/GetDownload?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&resourceFormat={resourceFormat}&sessionToken={sessionToken}&cluster={cluster}";
        private const string _pageViewUriFormat = "{resourceUri}/GetPage?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&page={page}&quality={quality}&cluster={cluster}";
        private const string _quickViewPageUriFormat = "{resourceUri}/GetQuickViewPage?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&page={page}&cluster={cluster}";
        private const string _reportPageUriFormat = "{resourceUri}/GetReportPage?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&page={page}&cluster={cluster}";
        private const string _filePdfUriFormat = "{resourceUri}/GetPrintableDocument?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&cluster={cluster}";
        private const string _reportPdfUriFormat = "{resourceUri}/GetReportPdfDocument?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&cluster={cluster}";
        private const string _reportExcelUriFormat = "{resourceUri}/GetReportExcelDocument?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&cluster={cluster}";
        private const string _reportExcel2007UriFormat = "{resourceUri}/GetReportExcel2007Document?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&cluster={cluster}";
        private const string _reportCsvUriFormat = "{resourceUri}/GetReportCsvDocument?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&cluster={cluster}";
        /// <summary>
        /// This is the only template without a resourceGuid slot; it is keyed by resourceName
        /// instead.
        /// </summary>
        private const string _downloadZipUriFormat = "{resourceUri}/GetZipDownload?domainKey={domainKey}&domainShareId={domainShareId}&resourceName={resourceName}&sessionToken={sessionToken}&cluster={cluster}";
        private const string _downloadChunkUriFormat = "{resourceUri}/GetChunkBytes?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&startPosition={startPosition}&cluster={cluster}";
        private const string _downloadZipChunkUriFormat = "{resourceUri}/GetZipChunkBytes?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&sessionToken={sessionToken}&startPosition={startPosition}&cluster={cluster}";
        private const string _fileThumbnailUriFormat = "{resourceUri}/GetFileThumbnail?resourceGuid={resourceGuid}&domainKey={domainKey}&domainShareId={domainShareId}&resourceContext={resourceContext}&sessionToken={sessionToken}&thumbnailSize={thumbnailSize}&cluster={cluster}";

        public const string FolderPathSeperator = @"\";
        /// <summary>
        /// Format for the markup base name, filled with the file name minus its extension, so
        /// 'plan' becomes 'plan_Markups'.
        /// </summary>
        private const string _fileItemMarkupFileNameNoExtensionFmt = "{0}_Markups";
        #endregion

        #region FileItemUriType
        /// <summary>
        /// buildUri's switch chooses a template by these names. The numeric values play no part in
        /// any URL.
        /// </summary>
        private enum FileItemUriType
        {
            Binary = 0,
            Download = 1,
            DownloadChunk = 2,
            DownloadZip = 3,
            DownloadZipChunk = 4,
            PageView = 5,
            QuickViewPage = 6,
            FilePdfDocument = 7,
            Bfx = 8,
            GetBax = 9,
            UpdateBax = 10,
            ReportPage = 11,
            ReportPdfDocument = 12,
            ReportExcelDocument = 13,
            ReportCsvDocument = 14,
            FileThumbnail = 15,
            ReportExcel2007Document = 16
        }
        #endregion
    }
}
