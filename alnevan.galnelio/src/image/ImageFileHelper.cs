/*
 * Builds the address of an image served by the domain resource service from an image reference
 * whose text after an /appResource; marker holds parameters. Both public methods cut off that
 * parameter text, parse it, split the name parameter into an app name and an image name, and
 * substitute these, the domain key, the escaped session token and the share id into a URL
 * template. CreateImageUri picks the legacy or the newer template by service version and returns a
 * Uri. CreateImageUrl always uses the legacy template and passes the string to
 * DomainResourceServiceFactory. Both return null when the marker or the name parameter is missing.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.image
{
    public class ImageFileHelper
    {
        #region Constants

        /// <summary>
        /// Marker that separates the resource path from its parameter string; its length, 13, is
        /// used to find where the parameters start.
        /// </summary>
        private const string _appResourceToken = "/appResource;";
        /// <summary>
        /// Template for ServiceVersion 1 or less: the app and image names go in the path, and there
        /// is no cluster placeholder.
        /// </summary>
        private const string _legacyImageFileUriFormat =
            "{resourceUri}/DomainResourceService.svc/getimage/{appName}/{imageName}?domainKey={domainKey}&sessionToken={sessionToken}&domainShareId={domainShareId}";

        /// <summary>
        /// Template for ServiceVersion above 1: every value goes in the query string, including the
        /// cluster.
        /// </summary>
        private const string _imageFileUriFormat =
           "{resourceUri}/domainresource/getimage?appName={appName}&imageName={imageName}&domainKey={domainKey}&sessionToken={sessionToken}&cluster={cluster}&domainShareId={domainShareId}";

        #endregion

        #region Public

        public static Uri CreateImageUri(ImageFileRequest imageRequest)
        {
            // The session token is fully escaped, while the domain key below only has its plus
            // signs encoded.
            string escapedSessionToken = Uri.EscapeDataString(imageRequest.SessionToken);
            long cluster = imageRequest.Cluster;
            var serviceUri = imageRequest.ImageResourceUri;
            int index = serviceUri.IndexOf(_appResourceToken);

            if (index > -1)
            {
                // Example: for an ImageResourceUri of x/appResource;abc, index is 1, paramIndex is
                // 14 and paramString is abc, the rest of the string.
                int paramIndex = index + _appResourceToken.Length;
                string paramString = imageRequest.ImageResourceUri.Substring(paramIndex, imageRequest.ImageResourceUri.Length - paramIndex);
                ParameterCollection paramCollection = ParameterHelper.CreateParameters(paramString);

                if (paramCollection.HasParameter("name"))
                {
                    var appname = paramCollection["name"].GetAppNameFromRefValue();
                    var objectName = paramCollection["name"].GetObjectNameFromRefValue();
                    var domainKey = replaceSpecialURLCharacters(imageRequest.DomainKey);

                    // A version of 1 or lower selects the legacy template and DomainResourceUri as
                    // the base; any higher version selects the newer template and
                    // DomainServiceUri.
                    var imageFileUriFormat = imageRequest.ServiceVersion <= 1
                        ? _legacyImageFileUriFormat
                        : _imageFileUriFormat;
                    var domainResourceUri = imageRequest.ServiceVersion <= 1
                        ? imageRequest.DomainResourceUri
                        : imageRequest.DomainServiceUri;

                    // Plain text replacement: the app name, image name and DomainShareId are
                    // inserted as they are, and on the legacy template the cluster replacement
                    // finds no placeholder and changes nothing.
                    var fullImageResourceUri = imageFileUriFormat
                        .Replace("{resourceUri}", domainResourceUri)
                        .Replace("{appName}", appname)
                        .Replace("{imageName}", objectName)
                        .Replace("{domainKey}", domainKey)
                        .Replace("{sessionToken}", escapedSessionToken)
                        .Replace("{cluster}", cluster.ToString())
                        .Replace("{domainShareId}", imageRequest.DomainShareId);

                    // If the result cannot be parsed as an absolute URI, the failure becomes a
                    // HostException that includes the built string.
                    try
                    {
                        return new Uri(fullImageResourceUri, UriKind.Absolute);
                    }
                    catch
                    {
                        throw new HostException("Could not construct a valid url from {0}", fullImageResourceUri);
                    }
                }
            } 

            // Reached when the marker or the name parameter is absent.
            return null;
        }

        public static string CreateImageUrl(ImageFileRequest imageRequest)
        {
            string escapedSessionToken = Uri.EscapeDataString(imageRequest.SessionToken);
            int index = imageRequest.ImageResourceUri.IndexOf("/appResource;");

            if (index > -1)
            {
                int paramIndex = index + _appResourceToken.Length;

                string paramString = imageRequest.ImageResourceUri.Substring(paramIndex, imageRequest.ImageResourceUri.Length - paramIndex);

                ParameterCollection paramCollection = ParameterHelper.CreateParameters(paramString);

                if (paramCollection.HasParameter("name"))
                {
                    string appname = paramCollection["name"].GetAppNameFromRefValue();
                    string objectName = paramCollection["name"].GetObjectNameFromRefValue();
                    string domainKey = replaceSpecialURLCharacters(imageRequest.DomainKey);

                    // Always the legacy template and DomainResourceUri, whatever ServiceVersion
                    // holds, so no cluster value is sent.
                    string fullImageResourceUri = _legacyImageFileUriFormat.Replace("{resourceUri}", imageRequest.DomainResourceUri).Replace("{appName}", appname).Replace("{imageName}", objectName).Replace("{domainKey}", domainKey).Replace("{sessionToken}", escapedSessionToken).Replace("{domainShareId}", imageRequest.DomainShareId);
                    return DomainResourceServiceFactory.ResolveDomainResourceUrl(fullImageResourceUri);
                }
            }

            return null;
        }

        #endregion
        #region Private

        /// <summary>
        /// Encodes only plus signs, for example a+b becomes a%2Bb, since a raw plus in a query
        /// string is commonly decoded as a space; every other character passes through unchanged.
        /// </summary>
        private static string replaceSpecialURLCharacters(string value)
        {
            if (value.Contains("+"))
            {
                value = value.Replace("+", "%2B");
            }

            return value;
        }

        #endregion
    }
}
