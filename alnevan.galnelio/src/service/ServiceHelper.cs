/*
 * Wraps and unwraps the XML envelopes exchanged with a service. Content over a size threshold is
 * put in a Payload element, compressed, encoded and stored in a Payload attribute; Unwrap reverses
 * this and reads the API version and option flags. Per-thread ServiceOptionsScope instances can
 * switch packing off for code run through RunUnCompressedAndUnPacked, and ServiceOptions derives
 * default flags from the caller's API version.
 */
using System;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.compression;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service {
	public class ServiceHelper {
		/// <summary>
		/// Version stamped on every wrapped request; it equals AllApiVersions.OneEightFourZero.
		/// </summary>
		public const int APIVersion = 1840;

		public static class AllApiVersions {
            public const int OneFiveSevenZero = 1570;
            public const int OneFiveEightZero = 1580;
            public const int OneFiveNineZero = 1590;
            public const int OneSixOneZero = 1610;
			public const int OneSixFourZero = 1640;
			public const int OneSixFiveZero = 1650;
			public const int OneSixSixZero = 1660;
			public const int OneSixSevenZero = 1670;
			public const int OneSixNineZero = 1690;
			public const int OneSevenZero = 1700;
            public const int OneSevenOneZero = 1710;
			public const int OneSevenTwoZero = 1720;
            public const int OneSevenFourZero = 1740;
			public const int OneSevenSixZero = 1760;
            public const int OneSevenEight = 1780; // Note oddity with 8 being javascript incantation for 8 in a octal number
            public const int OneSevenNine = 1790;
            public const int OneEightZero = 1800;
            public const int OneEightTwoZero = 1820;
            public const int OneEightThreeZero = 1830;
            public const int OneEightFourZero = 1840;
		}

		/// <summary>
		/// Measured in string characters: content of exactly 4096 characters stays inline, 4097
		/// gets packed.
		/// </summary>
		private const int CompressionThreshold = 4096;

		/// <summary>
		/// serviceOptions starts from the defaults for the envelope's ApiVersion, then flags named
		/// in Options turn features off.
		/// </summary>
		public static XElement Unwrap(string wrappedXmlString, out ServiceOptions serviceOptions) {
			var wrappedXElement = XElement.Parse(wrappedXmlString);
			var apiVersion = readApiVersion(wrappedXElement);
			serviceOptions = ServiceOptions.ResolveDefaultServiceOptions(apiVersion);

			// Check for any options
			var optionsString = wrappedXElement.GetString("Options");

			if (optionsString != null) {
				// Options is a '|'-separated list, e.g. "DisabledCompression|DisablePacking" sets
				// both flags; unrecognized names are ignored.
				var options = optionsString.Split(new[] { '|' });

				foreach (string option in options) {
					switch (option) {
						case "DisabledCompression":
							serviceOptions.DisableCompression = true;
							break;
						case "DisablePacking":
							serviceOptions.DisablePacking = true;
							break;
					}
				}
			}

			var compressedPayload = wrappedXElement.GetString("Payload");

			if (!string.IsNullOrEmpty(compressedPayload)) {
				// The decompressed text has a <Payload> root, so its child elements are moved onto
				// the envelope and the Payload attribute is removed by setting it to null; callers
				// then see the same shape as an unpacked envelope.
				var payload = compressedPayload.Decode();
				var uncompressed = payload.Uncompress(CompressionType.GZip);
				var payloadElement = XElement.Parse(uncompressed);
				wrappedXElement.SetAttributeValue("Payload", null);
				wrappedXElement.Add(payloadElement.Elements());
			}
			return wrappedXElement;
		}

		public static string WrapRequest(string requestContent, bool packingAndCompressingAllowed, string activityId) {
			// Packing needs the caller's permission, content above the threshold, and no current
			// scope with DisablePacking set. Example: 5000 characters with no scope give <Request
			// ApiVersion="1840" ActivityId="..." Payload="..." />.
			if (packingAndCompressingAllowed && requestContent.Length > CompressionThreshold) {
            if (ThreadContext<ServiceOptionsScope>.Current == null || !ThreadContext<ServiceOptionsScope>.Current.ServiceOptions.DisablePacking) {

					var contentString = string.Format("<Payload>{0}</Payload>", requestContent);
					var compressedPayload = contentString.Compress(CompressionType.GZip);
					var encodedPayload = Base64.Encode(compressedPayload);
					return string.Format("<Request ApiVersion=\"{0}\" ActivityId=\"{1}\" Payload=\"{2}\" />", APIVersion, activityId, encodedPayload);
				}
			}

			return string.Format("<Request ApiVersion=\"{0}\" ActivityId=\"{1}\">{2}</Request>", APIVersion, activityId, requestContent);
		}

		public static string WrapResponse(string responseContent, bool hasErrors, long executionTime, bool log) {
			// Same packing rule as WrapRequest, but with no caller flag, so only size and the
			// current scope decide.
			if (responseContent.Length > CompressionThreshold) {
				if (ThreadContext<ServiceOptionsScope>.Current == null || !ThreadContext<ServiceOptionsScope>.Current.ServiceOptions.DisablePacking) {
					var contentString = string.Format("<Payload>{0}</Payload>", responseContent);
					var compressedPayload = contentString.Compress(CompressionType.GZip);
					var encodedPayload = Base64.Encode(compressedPayload);
					return string.Format("<Response HasErrors=\"{0}\" T=\"{1}\" Payload=\"{2}\" L=\"{3}\" />", hasErrors, executionTime, encodedPayload, log ? 1 : 0);
				}
			}
			// Placeholder {3} comes before {2} in the text, so L is written as an attribute ahead
			// of the inline content.
			return string.Format("<Response HasErrors=\"{0}\" T=\"{1}\" L=\"{3}\">{2}</Response>", hasErrors, executionTime, responseContent, log ? 1 : 0);
		}

		public static T RunUnCompressedAndUnPacked<T>(Func<T> toRun) {
			// Runs toRun under a scope whose options disable both packing and compression; the
			// using block disposes the scope when toRun returns or throws.
			using (new ServiceOptionsScope(new ServiceOptions(true, true))) {
				return toRun();
			}
		}

		public static void RunUnCompressedAndUnPacked(Action toRun) {
			using (new ServiceOptionsScope(new ServiceOptions(true, true))) {
				toRun();
			}
		}
		
		private static int readApiVersion(XElement requestXml) {
			return requestXml.GetInt("ApiVersion");
		}
	}

	/// <summary>
	/// The public constructor always stamps the current APIVersion; the private one takes a
	/// caller's version and leaves flag setup to ResolveDefaultServiceOptions.
	/// </summary>
	public class ServiceOptions {
		public bool DisablePacking { get; set; }
		public bool DisableCompression { get; set; }
		public int ApiVersion { get; set; }

		public ServiceOptions(bool disablePacking, bool disableCompression) {
			ApiVersion = ServiceHelper.APIVersion;
			DisablePacking = disablePacking;
			DisableCompression = disableCompression;
		}

		private ServiceOptions(int apiVersion) {
			ApiVersion = apiVersion;
		}

		/// <summary>
		/// Versions below 1570 get packing and compression disabled and 1570 or above get both
		/// enabled, e.g. 1560 gives both true and 1840 both false.
		/// </summary>
		public static ServiceOptions ResolveDefaultServiceOptions(int apiVersion)
		{
			var v = new ServiceOptions(apiVersion);
			v.DisablePacking = true;
			v.DisableCompression = true;

			if (apiVersion >= ServiceHelper.AllApiVersions.OneFiveSevenZero) {
				v.DisablePacking = false;
				v.DisableCompression = false;
			}

			return v;
		}
	} // eo class ServiceOptions

	/// <summary>
	/// The current instance on the thread is what WrapRequest and WrapResponse read to decide
	/// whether to pack.
	/// </summary>
	public class ServiceOptionsScope : ThreadContext<ServiceOptionsScope> {
		private ServiceOptions _serviceOptions;

		public ServiceOptions ServiceOptions {
			get { return _serviceOptions; }
		}

		public ServiceOptionsScope(ServiceOptions serviceOptions) {
			_serviceOptions = serviceOptions;
		}
	} // eo class ServiceOptionsScope
}
