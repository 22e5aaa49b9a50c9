using System;

using alnevan.environment;

namespace alnevan.galnelio.navigation
{
	/// <summary>
	/// A helper utility class for creating the navigation links
	/// </summary>
	public static class NavigationLinkHelper
	{
		/// <summary>
		/// Returns the entire URL link
		/// </summary>
		/// <param name="entityId">The entity id</param>
		/// <param name="domainCode">The domain code</param>
		/// <param name="environment">The environment</param>
		/// <returns></returns>
		public static string GenerateUrlLink(long entityId, string domainCode, alnevan.environment.Environment environment)
		{
			var navigationLink = GenerateLink(entityId, domainCode);
			return EnvironmentEndPoints.LinkURL(environment, navigationLink);
		}

		/// <summary>
		/// Returns a navigation link
		/// </summary>
		/// <param name="entityId">The entity id</param>
		/// <param name="domainCode">The domain code.</param>
		/// <returns></returns>
		public static string GenerateLink(long entityId, string domainCode)
		{
			// The id is written in uppercase hexadecimal after a 'z' separator. Example: domain
			// "ab" and id 255 give "abzFF". Hex digits never include 'z', so ResolveLink splits
			// at the last 'z' and a domain code may contain 'z'. Negative ids produce a 16-digit
			// two's-complement value, which Convert.ToInt64 reads back as the same number.
			return domainCode + 'z' + entityId.ToString("X");
		}

		/// <summary>
		/// Returns an object with the entity id and the domain code
		/// </summary>
		/// <param name="link">The link</param>
		/// <returns></returns>
		public static ResolveLinkResult ResolveLink(string link)
		{
			// Only the last 'z' splits the link. With no 'z', idx is -1 and Substring throws. An
			// empty or non-hex tail makes Convert.ToInt64 throw.
			var idx = link.LastIndexOf('z');
			string domainCode = link.Substring(0, idx);
			long entityId = Convert.ToInt64(link.Substring(idx + 1), 16);
			return new ResolveLinkResult()
			{
				EntityId = entityId,
				DomainCode = domainCode
			};
		}

	}

	/// <summary>
	/// An object returned from the ResolveLink call that helps keep other classes from having to parse the link
	/// </summary>
	public class ResolveLinkResult
	{
		public long EntityId { get; set; }
		public string DomainCode { get; set; }
	}
}
